/*
 * Provides a slide-in search panel: each edit of the search box rebuilds a grouped tile list of
 * matching accounts, rental cars, page tiles and items, plus fixed shortcut rows. Results are
 * filtered by the scope chosen in lbSearchWhere, and in the "all" scope each section is capped and
 * ends with a "More..." row that narrows the scope to that section. Choosing a row by mouse, or by
 * Enter through tbSearch_KeyDown calling listView1_MouseClick with null arguments, acts on the
 * row's group and Tag. It may open a tab through StartForm.myHome.TabMethod, show the OptionPanel
 * given to the constructor, or insert a new account or item when Ctrl+Enter has set addTheItem.
 * Showing and hiding PP runs a timer that changes its width by 15 pixels per tick, and dontDo
 * keeps that animation from restarting itself.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using SelveLor.Classes;
using SelveLor.Global;
using SelveLor.Welcome.Globals;
using GlobalVars = SelveLor.Welcome.Globals.GlobalVars;
using SelveLor.Money;
using SelveLor.Classes.Database;
using SelveLor.Itqan2024;


namespace SelveLor.Home
{
    /// <summary>
    /// Only the PP panel and its child controls carry the search UI; the form's client area just
    /// holds PP, so the panel can be placed on another container.
    /// </summary>
    public class SearchPanel : Form
    {
        /// <summary>
        /// In the "all" scope the account loop stops once this many rows are listed, and a
        /// "More..." row follows whenever the count reached it.
        /// </summary>
        readonly int AccsearchLimit = 4;
        /// <summary>
        /// Shared cap for the pages section and the items section in the "all" scope; the car
        /// section uses its own cap of 2.
        /// </summary>
        readonly int ItemsearchLimit = 4;
        /// <summary>
        /// listView1_MouseClick routes a chosen row by comparing its Group reference to these
        /// fields. The same instances must therefore be reused whenever the group collection is
        /// cleared and rebuilt.
        /// </summary>
        ListViewGroup g2 = new ListViewGroup("1", Global.Functions.getLangStr("ItemsList", ""));
        ListViewGroup g1 = new ListViewGroup("2", Global.Functions.getLangStr("Accounts", ""));
        ListViewGroup g3 = new ListViewGroup("3", Global.Functions.getLangStr("Pages", ""));
        /// <summary>
        /// Holds the fixed notes row and the two check rows that numeric text adds; its own name
        /// "4" is never parsed.
        /// </summary>
        ListViewGroup g4 = new ListViewGroup("4", Global.Functions.getLangStr("SearchIn", ""));
        /// <summary>
        /// Car rows are listed only when the Car-Renting option starts with "Y"; "More..." in this
        /// group maps to scope index 4.
        /// </summary>
        ListViewGroup g5 = new ListViewGroup("5", Global.Functions.getLangStr("Cars", ""));
        /// <summary>
        /// Index of the row highlighted for Up/Down. It is reset to 0 each time the list is
        /// rebuilt, because the rebuild always highlights row 0.
        /// </summary>
        int currSelected = 0;
        /// <summary>
        /// Both options are read once, when the field is initialised, so later option changes do
        /// not reach an existing panel.
        /// </summary>
        bool Carrenting = SystemOptions.GetVal("Car-Renting").StartsWith("Y");
        bool SearchNotes = SystemOptions.GetVal("Main-Search-Notes").StartsWith("Y");
        private OptionPanel _SearchOptionPanel;
        /// <summary>
        /// start and end set the direction of the slide: start below end grows the panel and start
        /// above end shrinks it. start moves by 15 toward end on each tick.
        /// </summary>
        private int start;
        private int end;
        /// <summary>
        /// Target panel width, taken from the size option or from PP's designer width.
        /// </summary>
        private int width;
        /// <summary>
        /// Drives the slide animation; its handler and interval are attached in the constructor.
        /// </summary>
        public Timer timer1 = new Timer();
        public Panel PP;
        private TextBox tbSearch;
        private ListView listView1;
        private Label lblSearchWhere;
        private PictureBox pbArrow;
        private PictureBox pbBack;
        private ListBox lbSearchWhere;
        /// <summary>
        /// Set to true while a hide animation runs. The VisibleChanged events raised by making PP
        /// visible again, and by the final hide in timer1_Tick, then fall through both branches of
        /// PP_VisibleChanged without restarting anything.
        /// </summary>
        bool dontDo = false;
        /// <summary>
        /// Set by Ctrl+Enter so the click handler inserts the typed text as a new account or item
        /// instead of opening the add tab. It is cleared after an insert and by plain Enter.
        /// </summary>
        bool addTheItem = false;
        private IContainer components = null;

        /// <summary>
        /// The option panel received here is what account, item and car rows open to show their
        /// actions.
        /// </summary>
        public SearchPanel(OptionPanel searchOptionPanel)
        {
            InitializeComponent();

            // The designer fills four hard-coded labels; they are replaced in the same order with
            // localized ones. Indices 0 (all), 1 (items), 2 (accounts) and 3 (pages) are the scope
            // numbers tested in tbSearch_TextChanged.
            lbSearchWhere.Items.Clear();
            lblSearchWhere.Text = Functions.getLangStr("SearchAll", "");
            lbSearchWhere.Items.Add(Functions.getLangStr("ShowAll", ""));
            lbSearchWhere.Items.Add(Functions.getLangStr("ItemsList", ""));
            lbSearchWhere.Items.Add(Functions.getLangStr("Accounts", ""));
            lbSearchWhere.Items.Add(Functions.getLangStr("Pages", ""));

            timer1.Tick += new EventHandler(timer1_Tick);
            timer1.Interval = 4;
            _SearchOptionPanel = searchOptionPanel;
            // Values starting with S, M or L keep PP's designer width. A number sets the width
            // directly, and anything else also falls back to PP's width. Example: "400" gives
            // width 400, list and text box 380 wide, and pbBack aligned to the list's right edge.
            // Only this non-letter path resizes the child controls.
            string searcherSize = SystemOptions.GetVal("Main-Screen-Searcher-Size");
            if (searcherSize.StartsWith("S") || searcherSize.StartsWith("M") || searcherSize.StartsWith("L"))
                width = PP.Width;
            else
            {
                int w = 0;
                if (int.TryParse(searcherSize, out w))
                    width = w;
                else
                    width = PP.Width;


                listView1.Width = width - 20;
                tbSearch.Width = width - 20;
                pbBack.Left = listView1.Right - pbBack.Width;

            }


            // The numeric arguments are passed through to the style helpers as they stand; the
            // same getColor(0, 15) value is used later to un-highlight rows.
            Style.ControlsStyle.PanelBackground(PP, 0, 4);
            PP.BackColor = Style.ControlsStyle.getColor(0, 15);
            listView1.BackColor = Style.ControlsStyle.getColor(0, 15);
            tbSearch.Font = Style.ControlsStyle.coconFont[5];

            // Group names "1"–"3" are parsed as lbSearchWhere indices when "More..." is clicked (cars use index 4),
            // so the names must stay in step with the order of the scope list.
            listView1.Groups.AddRange(new[] { g5, g1, g2, g3, g4 });
            // Tiles are 35 pixels high and 17 pixels narrower than the list.
            listView1.TileSize = new Size(listView1.Width - 17, 35);
            listView1.FullRowSelect = true;
            // A fresh ImageList whose "noImage" key is the fallback picture for every row. Page
            // and item sections add more images to it under their own keys during searches.
            listView1.LargeImageList = new ImageList();
            listView1.LargeImageList.Images.Add("noImage", Image.FromFile(@"SystemFiles/V-Imgs/noImage.png"));
            listView1.LargeImageList.ImageSize = new Size(40, 40);
            pbArrow.Image = Image.FromFile(@"SystemFiles/V-Imgs/win8DownArrowWhite.png");
            pbBack.Image = Image.FromFile(@"SystemFiles/V-Imgs/win8BackWhite.png");
            // Changing the index from -1 to 0 raises listBox1_SelectedIndexChanged. That handler
            // replaces the label text set above with "SearchIn" plus the first entry, hides the
            // scope list, and runs a search that returns early on the empty text.
            lbSearchWhere.SelectedIndex = 0;
            // Cars are appended after the initial selection, so with car renting on they sit at
            // index 4, and the notes entry follows at 5. With car renting off, notes takes index
            // 4.
            if (Carrenting) lbSearchWhere.Items.Add(Functions.getLangStr("Cars", ""));
            if (SearchNotes) lbSearchWhere.Items.Add(Functions.getLangStr("ByHandAll", ""));
        }

        /// <summary>
        /// Hiding PP is intercepted: the panel is made visible again and shrunk by the timer, which
        /// sets Visible to false itself at the end. Showing PP starts the grow animation, focuses
        /// the box and resets the scope to "all".
        /// </summary>
        private void PP_VisibleChanged(object sender, EventArgs e)
        {
            PP.BringToFront();
            if (!PP.Visible && !dontDo)
            {
                dontDo = true;
                // This assignment raises VisibleChanged again; dontDo is already true, so that
                // nested call does nothing.
                PP.Visible = true;
                // start above end selects the shrink branch of timer1_Tick.
                start = width;
                end = 0;
                timer1.Enabled = true;
                // Clearing the text raises tbSearch_TextChanged, which empties the list before the
                // panel is next shown.
                tbSearch.Text = "";
            }
            else if (!dontDo)
            {
                start = 0;
                end = width;
                timer1.Enabled = true;
                tbSearch.Select();
                // Only a real index change raises SelectedIndexChanged and reruns the search,
                // hence the guard.
                if (lbSearchWhere.SelectedIndex != 0)
                    lbSearchWhere.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Rebuilds the whole result list on every edit, also when called with null arguments after
        /// a scope change. Sections run in the order accounts, cars, pages, items, notes, each
        /// gated by the scope index. On screen the rows are ordered by the group collection, not by
        /// this sequence.
        /// </summary>
        private void tbSearch_TextChanged(object sender, EventArgs e)
        {

            listView1.Items.Clear();
            currSelected = 0;
            // Runs only when start is 0, that is, before the first grow tick or after a shrink
            // that ended exactly on 0. A two-character text made of one repeated character is cut
            // to that character with the caret after it: "aa" becomes "a". Setting Text re-enters
            // this handler, and the inner call stops at the length check.
            if (tbSearch.Text.Length == 2 && tbSearch.Text[0] == tbSearch.Text[1] && start == 0)
            {
                tbSearch.Text = tbSearch.Text[0].ToString();
                tbSearch.Select(1, 0);
            }
            // Fewer than three characters leaves the list empty, since it was cleared above.
            if (tbSearch.Text.Length < 3) return;
            if (string.IsNullOrWhiteSpace(tbSearch.Text))
            {
                listView1.Items.Clear();
                return;
            }

            // changeLang gives an alternate form of the typed text. Each section also searches
            // with it when Search-Change-Lang is "Y", the alternate is at least three characters
            // long and it differs from the typed text.
            string tbSearchLang = Welcome.Globals.FunctionsClass.changeLang(tbSearch.Text);

            #region searching

            currSelected = 0;
            DataTable data1 = null; int count = 0;
            ListViewItem itemMore;

            // Accounts are searched in scope 0 (all) or 2 (accounts).
            if (lbSearchWhere.SelectedIndex == 0 || lbSearchWhere.SelectedIndex == 2)
            {
                // The "MoreItem" Tag is what listView1_MouseClick checks before anything else, so
                // this row never reaches the account branch.
                itemMore = new ListViewItem(Functions.getLangStr("More", "") + "...", "1");
                itemMore.Tag = "MoreItem";
                itemMore.ForeColor = Color.White;
                itemMore.Font = Style.ControlsStyle.coconFont[5];
                itemMore.Group = g1;

                count = 0;
                // A leading "*" is stripped for the query. The raw text keeps it, and
                // listView1_MouseClick uses it to record a participation visit.
                data1 = Classes.Accounts.AccountSearcher(tbSearch.Text.StartsWith("*") ? tbSearch.Text.Substring(1) : tbSearch.Text, true, false, "12", 'Y');
                if (SystemOptions.GetVal("Search-Change-Lang") == "Y")
                {
                    if (tbSearchLang.Length >= 3 && tbSearchLang != tbSearch.Text)
                    {
                        var d1 = Classes.Accounts.AccountSearcher(tbSearchLang, true, false, "12", 'Y');
                        // Merge appends the second query's rows. Grouping on the column named by
                        // the localized "Number" string keeps the first row per account number, so
                        // accounts found by both queries appear once. If the column lookup fails,
                        // or CopyToDataTable throws on an empty sequence, the catch keeps the
                        // merged table as it is.
                        data1.Merge(d1);
                        try
                        {
                            data1 = data1.AsEnumerable().GroupBy(row => row.Field<string>(Functions.getLangStr("Number", "")))
                                .Select(group => group.First()).CopyToDataTable<DataRow>();
                        }
                        catch { }
                    }
                }
                foreach (DataRow row in data1.Rows) // Loop over the rows.
                {
                    // The Tag joins column 0 and column 4 with GlobalVars.SEP. The click handler
                    // splits it again, using part 0 as the account id and part 1 as SrchSerial.
                    ListViewItem itemm = new ListViewItem(row[1].ToString(), "noImage", g1);
                    itemm.Tag = row[0].ToString() + GlobalVars.SEP + row[4]?.ToString();
                    itemm.ForeColor = Color.White;
                    itemm.Font = Style.ControlsStyle.coconFont[5];
                    listView1.Items.Add(itemm);
                    count++;
                    // Only the "all" scope caps the loop; in scope 2 every returned account is
                    // listed.
                    if (lbSearchWhere.SelectedIndex == 0)
                        if (!(count < AccsearchLimit))
                            break;
                }
                if (lbSearchWhere.SelectedIndex == 0)
                    if (count >= AccsearchLimit)
                        listView1.Items.Add(itemMore);
            }

            // Cars are searched in scope 0 or 4 only when car renting is on, with a fixed cap of 2
            // rows in the "all" scope.
            if (Carrenting)
            {
                if (lbSearchWhere.SelectedIndex == 0 || lbSearchWhere.SelectedIndex == 4)
                {
                    itemMore = new ListViewItem(Functions.getLangStr("More", "") + "...", "1");
                    itemMore.Tag = "MoreItem";
                    itemMore.ForeColor = Color.White;
                    itemMore.Font = Style.ControlsStyle.coconFont[5];
                    itemMore.Group = g5;

                    count = 0;
                    data1 = CarRent.SearchCar(tbSearch.Text.StartsWith("*") ? tbSearch.Text.Substring(1) : tbSearch.Text);
                    if (SystemOptions.GetVal("Search-Change-Lang") == "Y")
                    {
                        if (tbSearchLang.Length >= 3 && tbSearchLang != tbSearch.Text)
                        {
                            var d1 = CarRent.SearchCar(tbSearchLang);
                            data1.Merge(d1);
                            try
                            {
                                // Duplicates from the two queries are removed by the "resourceid"
                                // column, keeping the first.
                                data1 = data1.AsEnumerable().GroupBy(row => row.Field<string>("resourceid"))
                                    .Select(group => group.First()).CopyToDataTable<DataRow>();
                            }
                            catch { }
                        }
                    }

                    foreach (DataRow row in data1.Rows) // Loop over the rows.
                    {
                        ListViewItem itemm = new ListViewItem(row[1].ToString(), "noImage", g5);
                        // Column 0 is later passed to the option panel as the "Resource" id.
                        itemm.Tag = row[0].ToString();
                        itemm.ForeColor = Color.White;
                        itemm.Font = Style.ControlsStyle.coconFont[5];
                        listView1.Items.Add(itemm);
                        count++;
                        if (lbSearchWhere.SelectedIndex == 0)
                            if (!(count < 2))
                                break;
                    }
                    if (lbSearchWhere.SelectedIndex == 0)
                        if (count >= 2)
                            listView1.Items.Add(itemMore);
                }
            }

            // Pages come from GlobalVars.currStyle and are searched only when Choose-Version is
            // "Y". Every non-empty Styling cell of every two-dimensional array is tested.
            if (lbSearchWhere.SelectedIndex == 0 || lbSearchWhere.SelectedIndex == 3)
            {
                itemMore = new ListViewItem(Functions.getLangStr("More", "") + "...", "1");
                itemMore.Tag = "MoreItem";
                itemMore.ForeColor = Color.White;
                itemMore.Font = Style.ControlsStyle.coconFont[5];
                itemMore.Group = g3;

                count = 0;
                if (GlobalVars.currStyle != null && SystemOptions.GetVal("Choose-Version").Equals("Y"))
                    foreach (Styling[,] currSst in GlobalVars.currStyle)
                    {
                        // limitReached stops only the loops over the current array, and count is
                        // not reset between arrays. After the cap is reached, each later array
                        // still adds at most its first match: two arrays with four matches each
                        // give five rows.
                        bool limitReached = false;
                        for (int i = currSst.GetLowerBound(0); i <= currSst.GetUpperBound(0) && !limitReached; i++)
                            for (int j = currSst.GetLowerBound(1); j <= currSst.GetUpperBound(1) && !limitReached; j++)
                            {
                                Styling itm = currSst[i, j];
                                if (itm != null && itm.styleString != null && itm.styleString != "")
                                {
                                    // A tile matches when its localized caption contains the typed
                                    // text or its alternate form; string.Contains is an ordinal,
                                    // case-sensitive test.
                                    if (Functions.getLangStr(itm.styleString).Contains(tbSearch.Text) || Functions.getLangStr(itm.styleString).Contains(tbSearchLang))
                                    {
                                        // The tile's own image is stored under its styleIcon key,
                                        // which the new row then uses as its image key.
                                        listView1.LargeImageList.Images.Add(itm.styleIcon, itm.getTileImg());
                                        ListViewItem item = new ListViewItem(Functions.getLangStr(itm.styleString), itm.styleIcon, g3);
                                        // The Styling object itself is the Tag; choosing the row
                                        // calls its openTile.
                                        item.Tag = itm;
                                        item.ForeColor = Color.White;
                                        item.Font = Style.ControlsStyle.coconFont[5];
                                        listView1.Items.Add(item);
                                        count++;
                                        if (lbSearchWhere.SelectedIndex == 0)
                                            if (!(count < ItemsearchLimit))
                                                limitReached = true;
                                    }
                                }
                            }
                    }
                if (lbSearchWhere.SelectedIndex == 0)
                    if (count >= ItemsearchLimit)
                        listView1.Items.Add(itemMore);
            }

            // Items are searched in scope 0 (all) or 1 (items).
            if (lbSearchWhere.SelectedIndex == 0 || lbSearchWhere.SelectedIndex == 1)
            {
                itemMore = new ListViewItem(Functions.getLangStr("More", "") + "...", "1");
                itemMore.Tag = "MoreItem";
                itemMore.ForeColor = Color.White;
                itemMore.Font = Style.ControlsStyle.coconFont[5];
                itemMore.Group = g2;


                count = 0;
                data1 = Classes.Items.itemsSearcher(tbSearch.Text.StartsWith("*") ? tbSearch.Text.Substring(1) : tbSearch.Text);
                if (SystemOptions.GetVal("Search-Change-Lang") == "Y")
                {
                    if (tbSearchLang.Length >= 3 && tbSearchLang != tbSearch.Text)
                    {
                        var d1 = Classes.Items.itemsSearcher(tbSearchLang);
                        data1.Merge(d1);
                        try
                        {
                            // Duplicates are removed by the column named by the localized "ItemId"
                            // string.
                            data1 = data1.AsEnumerable().GroupBy(row => row.Field<string>(Functions.getLangStr("ItemId", "")))
                                .Select(group => group.First()).CopyToDataTable<DataRow>();
                        }
                        catch { }
                    }
                }
                foreach (DataRow row in data1.Rows)
                {
                    // Each row is tried on its own, so a row that throws, for example on an
                    // unreadable image, is skipped without being counted and the loop goes on.
                    try
                    {
                        Image image = null;
                        // Files named "<id>_*_default.png" in UserFiles/Items plus Vars.DirPrefix
                        // are loaded under the key "Item<id>". For id 57, "57_a_default.png"
                        // matches. The row uses that key only when at least one file was loaded.
                        if (Directory.Exists(@"UserFiles/Items" + Vars.DirPrefix + @"/"))
                            foreach (string currentFile in Directory.GetFiles(@"UserFiles/Items" + Vars.DirPrefix + @"/", row[0].ToString() + "_*_default.png"))
                            {
                                image = Image.FromFile(currentFile);
                                listView1.LargeImageList.Images.Add("Item" + row[0].ToString(), image);
                            }

                        // The caption comes from column 2, while the Tag keeps the raw column 0
                        // value rather than a string.
                        ListViewItem item = new ListViewItem(row[2].ToString(), image == null ? "noImage" : "Item" + row[0].ToString(), g2);
                        item.Tag = row[0];
                        item.ForeColor = Color.White;
                        item.Font = Style.ControlsStyle.coconFont[5];
                        listView1.Items.Add(item);
                        count++;
                        if (lbSearchWhere.SelectedIndex == 0)
                            if (!(count < ItemsearchLimit))
                                break;
                    }
                    catch { }
                }
                if (lbSearchWhere.SelectedIndex == 0)
                    if (count >= ItemsearchLimit)
                        listView1.Items.Add(itemMore);
            }

            // The notes row is added for any searched text and in any scope once the option is on.
            // Its Tag "x" sends the typed text to the notes tab.
            if (SearchNotes)
            {
                ListViewItem item = new ListViewItem("مستندات القيد", "noImage", g4);
                item.Tag = "x";
                item.ForeColor = Color.White;
                item.Font = Style.ControlsStyle.coconFont[5];
                listView1.Items.Add(item);
            }
            #endregion
            // When anything matched, the first row is highlighted and selected, to line up with
            // currSelected = 0, and the method stops. Everything below runs only when no row was
            // added.
            if (listView1.Items.Count != 0)
            {
                listView1.Items[0].BackColor = Style.ControlsStyle.getColor(1, 20);
                listView1.Items[0].Selected = true;
                return;
            }


            // With Car-Account set to "Y", "add account" is offered first and the groups are
            // reordered so accounts lead. The else branch restores the default order with cars
            // first. Either order stays in place for later searches until the next search that
            // finds nothing.
            ListViewItem item1 = null;
            string ac = SystemOptions.GetVal("Car-Account");
            bool acNotADD = false;
            if (ac.StartsWith("Y"))
            {
                item1 = new ListViewItem(Functions.getLangStr("AddAccount", ""), "noImage", g1);
                item1.Tag = "***AC";
                item1.ForeColor = Color.White;
                item1.Font = Style.ControlsStyle.coconFont[5];
                listView1.Items.Add(item1);
                acNotADD = true;
                listView1.BeginUpdate();
                listView1.Groups.Clear();
                listView1.Groups.AddRange(new[] { g1, g5, g2, g3, g4 });
                listView1.EndUpdate();
            }
            else
            {
                listView1.BeginUpdate();
                listView1.Groups.Clear();
                listView1.Groups.AddRange(new[] { g5, g1, g2, g3, g4 });
                listView1.EndUpdate();
            }

            // Text that parses to a non-zero integer offers the two check screens. "1234" adds
            // both rows, while "0000" (parses to 0) and "12a" (fails, leaving 0) add neither.
            int iii = 0;
            int.TryParse(tbSearch.Text, out iii);
            if (iii != 0)
            {
                item1 = new ListViewItem("الشيكات الواردة", "noImage", g4);
                item1.Tag = "***ChIn";
                item1.ForeColor = Color.White;
                item1.Font = Style.ControlsStyle.coconFont[5];
                listView1.Items.Add(item1);

                item1 = new ListViewItem("الشيكات الصادرة", "noImage", g4);
                item1.Tag = "***ChOut";
                item1.ForeColor = Color.White;
                item1.Font = Style.ControlsStyle.coconFont[5];
                listView1.Items.Add(item1);
            }

            // "Add account" is added on exactly one of the two branches, so Items[0] below always
            // exists.
            if (!acNotADD)
            {
                item1 = new ListViewItem(Functions.getLangStr("AddAccount", ""), "noImage", g1);
                item1.Tag = "***AC";
                item1.ForeColor = Color.White;
                item1.Font = Style.ControlsStyle.coconFont[5];
                listView1.Items.Add(item1);
            }

            // The "***IT0" Tag starts the item drill-down in listView1_MouseClick at parent id
            // "0".
            if (SystemOptions.GetVal("MainScreen-AddItem").Equals("Y"))
            {
                item1 = new ListViewItem(Functions.getLangStr("AddItem", ""), "noImage", g2);
                item1.Tag = "***IT0";
                item1.ForeColor = Color.White;
                item1.Font = Style.ControlsStyle.coconFont[5];
                listView1.Items.Add(item1);
            }
            listView1.Items[0].BackColor = Style.ControlsStyle.getColor(1, 20);
            listView1.Items[0].Selected = true;
        }

        /// <summary>
        /// Acts on the first selected row; it never reads sender or e, so tbSearch_KeyDown can call
        /// it with nulls. Paths that do not return early end by hiding the panel.
        /// </summary>
        private void listView1_MouseClick(object sender, MouseEventArgs e)
        {
            // "SI" or "SO" followed by an id opens that invoice or order directly, whatever row is
            // selected: "SI105" opens invoice 105. The panel is hidden and the text cleared even
            // if opening throws.
            if (tbSearch.Text.StartsWith("SI") || tbSearch.Text.StartsWith("SO"))
            {
                try
                {
                    string id = tbSearch.Text.Substring(2);
                    // idParameter carries the id to the non-ITQAN2024 edit tabs, while OpenInvoice
                    // receives it directly.
                    GlobalVars.idParameter = id;
                    if (tbSearch.Text[1] == 'I')
                    {
                        if (Vars.ITQAN2024) Global.Functions.OpenInvoice(id, Itqan2024.Global24.FormType.Invoice, Itqan2024.Global24.OpType.Buy, "", "new");
                        else
                            Welcome.StartForm.myHome.TabMethod("new", "InvoicesEdit", SelveLor.Global.Functions.getLangStr("InvoiceEdit"));

                    }
                    else if (tbSearch.Text[1] == 'O')
                    {
                        if (Vars.ITQAN2024) Global.Functions.OpenInvoice(id, Itqan2024.Global24.FormType.Order, Itqan2024.Global24.OpType.Buy, "", "new");
                        else
                            Welcome.StartForm.myHome.TabMethod("new", "OrdersEdit", SelveLor.Global.Functions.getLangStr("OrderEdit"));
                    }
                }
                catch { }
                PP.Hide();
                tbSearch.Text = "";
                return;
            }
            if (listView1.SelectedItems.Count == 0) return;
            // The "More..." rows from every group end up here. The group's Name is parsed as the
            // lbSearchWhere index, except for cars, which map to index 4, and changing that index
            // reruns the search for that single section.
            if (listView1.SelectedItems[0].Tag is string && listView1.SelectedItems[0].Tag.ToString() == "MoreItem")
            {
                lbSearchWhere.SelectedIndex = listView1.SelectedItems[0].Group == g5 ? 4 : int.Parse(listView1.SelectedItems[0].Group.Name);
                tbSearch.Focus();
                return;
            }
            else if (listView1.SelectedItems[0].Tag.ToString() == "x")
            {
                GlobalVars.SrchSerial = tbSearch.Text;
                Welcome.StartForm.myHome.TabMethod("new", "MoneyByHandAll", "مستندات القيد");
            }
            else if (listView1.SelectedItems[0].Group == g2)
            {
                #region Item Tab
                // Tags starting with "***" are create actions; any other Tag is an existing item
                // id.
                string id5 = listView1.SelectedItems[0].Tag.ToString();
                if (id5.StartsWith("***"))
                {
                    listView1.Items.Clear();
                    // Drill-down: Substring(5) drops "***IT" to leave a parent id, and
                    // allItemsList returns the items under it, without id "0" when
                    // Item_Invoice_Options is "2". No items ends with the list cleared. One item
                    // turns id5 into "***<parent>", which leaves the loop for the add path.
                    // Several items are listed: the parent's own entry gets "***<id>" (add here)
                    // and the others "***IT<id>" (drill further).
                    while (id5.Contains("IT"))
                    {
                        var vv1 = id5.Substring(5);
                        var del = Classes.Items.allItemsList(vv1);
                        if (Vars.Item_Invoice_Options.Equals("2"))
                            del.Remove(del.Where(it => it.ItemId == "0").FirstOrDefault());
                        if (del.Count == 0)
                        {
                            return;
                        }
                        else if (del.Count == 1)
                        {
                            id5 = "***" + vv1;
                        }
                        else
                        {
                            foreach (var item in del)
                            {
                                ListViewItem it = new ListViewItem(item.ItemString, "noImage", g2);
                                it.Tag = "***" + ((!vv1.Equals(item.ItemId)) ? "IT" : "") + item.ItemId;
                                it.ForeColor = Color.White;
                                it.Font = Style.ControlsStyle.coconFont[5];
                                listView1.Items.Add(it);
                            }
                            listView1.Items[0].BackColor = Style.ControlsStyle.getColor(1, 20);
                            listView1.Items[0].Selected = true;
                            currSelected = 0;
                            return;
                        }
                    }
                    if (id5.Contains("ChOut"))
                    {
                        GlobalVars.SrchSerial = tbSearch.Text;
                        Welcome.StartForm.myHome.TabMethod("new", "ChecksOutPerson", "الشيكات الواردة");
                    }
                    else
                    {
                        // This non-null reference later stops the end of this method from clearing
                        // the search text.
                        GlobalVars.ItemSearchTextBox = tbSearch;
                        var currItem = id5.Substring(3);
                        string newId;
                        // IsFullTree also returns the id a new item would get; a full category
                        // ends with an error message and no insert.
                        if (Classes.Items.IsFullTree(currItem, out newId))
                        {
                            Style.ScreenMessages.GetPanel("خطأ", "لا يمكن اضافة اصناف اضافية في هذه الفئة لانها ممتلئة", true, false, false, "موافق", "إلغاء");
                            return;
                        }
                        // The Ctrl+Enter path inserts the item directly under the chosen parent.
                        // Appending and then removing a space raises TextChanged twice, so the
                        // results are rebuilt with the new item. Returning here also keeps the
                        // panel open.
                        if (addTheItem)
                        {
                            Classes.Items item = new Classes.Items();
                            item.ItemId = newId;
                            item.ItemString = tbSearch.Text;
                            item.ItemDefStore = 1;
                            item.Barcode = "";
                            item.isActive = 'Y';
                            item.ItemParent = id5.Substring(3);
                            item.ItemType = "a_store";
                            addTheItem = false;
                            item.insert();
                            tbSearch.Text += " ";
                            tbSearch.Text = tbSearch.Text.Substring(0, tbSearch.Text.Length - 1);
                            return;
                        }
                        // Without Ctrl, the add screen receives the new id and parent through
                        // GlobalVars.
                        GlobalVars.parameter1 = 0;
                        GlobalVars.idParameter = newId;
                        GlobalVars.parameter2 = currItem;
                        Welcome.StartForm.myHome.TabMethod("new", "ItemsNew", Functions.getLangStr("AddItem", ""));
                    }
                }
                else
                {// shows a msg to choose which item, f.e. Aluminum
                    // An item of type "b_al" asks for a name until retreiveItemAlmByParent finds a
                    // match. An empty answer cancels the whole action.
                    if (Classes.Items.retreiveItemType(id5) == "b_al")
                    {
                        Classes.Items itemAlm = null;
                        string itemALmParent = "";
                        while (itemAlm == null)
                        {
                            itemALmParent = Style.ScreenMessages.GetPanelEditText(Global.Functions.getLangStr("AluminiumName", ""), true, true, Global.Functions.getLangStr("OK", ""), Global.Functions.getLangStr("Cancel", ""), "ItemAlm");
                            if (itemALmParent == "") return;
                            itemAlm = Classes.Items.retreiveItemAlmByParent(itemALmParent, Classes.Items.retreiveItemString(id5));
                            if (itemAlm == null)
                                Style.ScreenMessages.GetPanel("", Global.Functions.getLangStr("Undefined", "") + " " + Global.Functions.getLangStr("Item", ""), true, false, true, Global.Functions.getLangStr("OK", ""), Global.Functions.getLangStr("Cancel", ""));
                        }
                        GlobalVars.idParameter = itemAlm.ItemId;
                        GlobalVars.parameter2 = itemAlm.ItemParent;
                        GlobalVars.SrchSerial = tbSearch.Text;
                    }
                    else
                    {
                        GlobalVars.idParameter = id5;
                        // The parent id is read from the items table for the selected id.
                        GlobalVars.parameter2 = Global.Functions.GetVal("ItemParent", "items", "itemid", listView1.SelectedItems[0].Tag.ToString());
                        GlobalVars.SrchSerial = tbSearch.Text;
                    }

                    _SearchOptionPanel.SetupShowOptionPanel("Item", "", "", 0, 0);
                    _SearchOptionPanel.PP.Show();
                    _SearchOptionPanel.PP.BringToFront();
                }
                #endregion
            }
            else if (listView1.SelectedItems[0].Group == g1)
            {
                #region Account Tab
                // Account rows use "***" Tags for create actions and "id SEP serial" Tags for
                // existing accounts.
                string id5 = listView1.SelectedItems[0].Tag.ToString();
                if (id5.StartsWith("***"))
                {
                    // With MainScreen-DirAccAdd "Y", the add tab opens for the first account type
                    // by ordernum, excluding type id '2', and the panel stays open. Otherwise the
                    // list is replaced by the account types, whose "***<type name>" Tags lead to
                    // the add branch below on the next choice.
                    if (id5.Contains("AC"))
                    {
                        if (SystemOptions.GetVal("MainScreen-DirAccAdd").Equals("Y"))
                        {
                            GlobalVars.idParameter = "";
                            GlobalVars.AccSearchTextBox = tbSearch;
                            GlobalVars.AccAutoSave = false;
                            Welcome.StartForm.myHome.TabMethod("new", "Account__" + Functions.GetVal1(MySQLClass.cmd1,
                                "AccountTypeString", "AccountTypes WHERE accounttypeid != '2' ORDER BY ordernum LIMIT 1")
                                , Functions.getLangStr("AddAccount", ""));
                            return;
                        }
                        listView1.Items.Clear();
                        var lst = AccountTypes.AllAccountType();
                        foreach (AccountTypes account in lst)
                        {
                            ListViewItem it = new ListViewItem(account.AccountTypeString, "noImage", g1);
                            it.Tag = "***" + account.AccountTypeString;
                            it.ForeColor = Color.White;
                            it.Font = Style.ControlsStyle.coconFont[5];
                            listView1.Items.Add(it);
                        }

                        listView1.Items[0].BackColor = Style.ControlsStyle.getColor(1, 20);
                        listView1.Items[0].Selected = true;
                        currSelected = 0;
                        return;
                    }
                    else if (id5.Contains("ChIn"))
                    {
                        GlobalVars.SrchSerial = tbSearch.Text;
                        Welcome.StartForm.myHome.TabMethod("new", "MoneyProccessChecks", "الشيكات الصادرة");
                    }
                    else
                    {//add new acc
                        // Ctrl+Enter inserts the typed text as an account under the type's default
                        // parent, with the next free id there. The same space round-trip then
                        // reruns the search.
                        if (addTheItem)
                        {
                            Classes.Accounts account = new Classes.Accounts();
                            account.AccountString = tbSearch.Text;
                            AccountTypes accountType = AccountTypes.RetreiveAccountTypeByName(id5.Substring(3));
                            account.ParentId = accountType.DefParent;
                            account.AccountId = Classes.Accounts.getNextIdOf(account.ParentId);
                            account.insert();
                            tbSearch.Text += " ";
                            tbSearch.Text = tbSearch.Text.Substring(0, tbSearch.Text.Length - 1);
                            addTheItem = false;
                            return;
                        }
                        // The add-account tab is named after the type taken from the Tag, and gets
                        // the search box through AccSearchTextBox.
                        GlobalVars.idParameter = "";
                        GlobalVars.AccSearchTextBox = tbSearch;
                        GlobalVars.AccAutoSave = false;
                        Welcome.StartForm.myHome.TabMethod("new", "Account__" + id5.Substring(3), "إضافة حساب جديد");
                    }
                }
                else if (!listView1.SelectedItems[0].Text.Equals(Global.Functions.getLangStr("TrialBalance", "")))
                {
                    // Ispart codes passed to the option panel: 0 not a participant, 1 active, 2
                    // frozen, 3 visits exhausted, 4 ended. Example: with visit counting on, an
                    // allowed count of 10 and 12 recorded visits, remain is -2 and the code is 3.
                    Participation p;
                    p = new Participation();
                    p.AccountId = listView1.SelectedItems[0].Tag.ToString().Split(GlobalVars.SEP)[0];
                    p.RetreiveParticipantByAccID(p.AccountId);
                    int Ispart = 0;
                    if (p.PId != 0)
                    {
                        Ispart = 1;
                        ParticipationVisit pv = new ParticipationVisit();
                        pv.PVID = p.PId;
                        // A leading "*" records a visit, and it does so before the expiry and
                        // visit-count checks run.
                        if (tbSearch.Text.StartsWith("*"))
                            pv.insert();
                        if (p.EndDate.CompareTo(DateTime.Now) < 0)
                            Ispart = 4;
                        else
                        {
                            int count3 = ParticipationType.retreivePOC(p.PType.ToString());
                            string remain = "0";
                            // When retreivePOC returns 0, remain stays "0", so the code never
                            // becomes 3 and only the freeze check follows.
                            if (count3 != 0)
                                remain = (ParticipationType.retreivePMVisitstatic(p.PType.ToString()) - ParticipationVisit.getcount(p.PId.ToString(), "", "")).ToString();
                            if (int.Parse(remain) < 0)
                                Ispart = 3;
                            else
                            {
                                // The freeze test uses the visit object's TransInfo formatted with
                                // DateOnlyFormat.
                                if (ParticipationFreeze.IsFreezed(p.PId.ToString(), pv.TransInfo.ToString(GlobalVars.DateOnlyFormat)))
                                    Ispart = 2;
                            }
                        }
                    }
                    // Part 1 of the Tag is the value that came from column 4 of the account
                    // search.
                    GlobalVars.SrchSerial = listView1.SelectedItems[0].Tag.ToString().Split(GlobalVars.SEP)[1];
                    _SearchOptionPanel.SetupShowOptionPanel("Account", listView1.SelectedItems[0].Tag.ToString().Split(GlobalVars.SEP)[0], listView1.SelectedItems[0].Text, Ispart, p.PId);
                    _SearchOptionPanel.PP.Show();
                    _SearchOptionPanel.PP.BringToFront();
                }
                else
                {//עץ חשבונות
                    // Opens AccountMoney at root account "0" in the first type mode.
                    GlobalVars.idParameter = "";
                    Account_Money.Type = Account_Money._Type0;
                    Account_Money.accountId = "0";
                    Account_Money.accountName = "شجرة الحسابات";
                    Welcome.StartForm.myHome.TabMethod("new", "AccountMoney", Global.Functions.getLangStr("TrialBalance", ""));
                }
                #endregion
            }
            else if (listView1.SelectedItems[0].Group == g3)
            {
                (listView1.SelectedItems[0].Tag as Styling).openTile();
            }
            else if (listView1.SelectedItems[0].Group == g4)
            {
                // The check rows carry "***ChIn" or "***ChOut"; the typed number is passed through
                // SrchSerial.
                string id = listView1.SelectedItems[0].Tag.ToString();
                if (id.Contains("ChIn"))
                {
                    GlobalVars.SrchSerial = tbSearch.Text;
                    Welcome.StartForm.myHome.TabMethod("new", "MoneyProccessChecks", "الشيكات الواردة");
                }
                else if (id.Contains("ChOut"))
                {
                    GlobalVars.SrchSerial = tbSearch.Text;
                    Welcome.StartForm.myHome.TabMethod("new", "ChecksOutPerson", "الشيكات الصادرة");
                }
            }
            else if (listView1.SelectedItems[0].Group == g5)
            {
                string id = listView1.SelectedItems[0].Tag.ToString();
                if (id == "MoreItem")
                {
                    #region search
                    listView1.Items.Clear();
                    var data1 = CarRent.SearchCar(tbSearch.Text);
                    if (SystemOptions.GetVal("Search-Change-Lang") == "Y")
                    {
                        string tbSearchLang = Welcome.Globals.FunctionsClass.changeLang(tbSearch.Text);
                        if (tbSearchLang.Length >= 3)
                        {
                            var d1 = CarRent.SearchCar(tbSearchLang);
                            data1.Merge(d1);
                            try
                            {
                                data1 = data1.AsEnumerable().GroupBy(row => row.Field<string>("resourceid"))
                                    .Select(group => group.First()).CopyToDataTable<DataRow>();
                            }
                            catch { }
                        }
                    }
                    foreach (DataRow row in data1.Rows)
                    {
                        ListViewItem item = new ListViewItem(row[1].ToString(), "noImage", g5);
                        item.Tag = row[0].ToString();
                        item.ForeColor = Color.White;
                        item.Font = Style.ControlsStyle.coconFont[5];
                        listView1.Items.Add(item);
                    }
                    #endregion
                }
                else
                {
                    // A car row opens the option panel for that resource id.
                    _SearchOptionPanel.SetupShowOptionPanel("Resource", listView1.SelectedItems[0].Tag.ToString(), "", 0, 0);
                    _SearchOptionPanel.PP.Show();
                    _SearchOptionPanel.PP.BringToFront();
                }
            }
            // The hide goes through PP_VisibleChanged, so it is animated. The text is kept once
            // ItemSearchTextBox has been set.
            PP.Hide();
            if (GlobalVars.ItemSearchTextBox == null)
                tbSearch.Text = "";
        }

        /// <summary>
        /// Handles barcode input and Enter, and moves the highlight with Up/Down, because keys
        /// typed in the box never reach the list.
        /// </summary>
        private void tbSearch_KeyDown(object sender, KeyEventArgs e)
        {


            #region For BarCode
            // With one of the two barcode options on, Enter on a text starting with "Open", with
            // the literal prefix and more than three characters, or with changeLang("Open") and
            // more than four characters, opens an invoice. The first four characters are dropped
            // as the prefix: "Open123" opens invoice 123.
            if (
               (e.KeyCode == Keys.Return) &&
               (tbSearch.Text.StartsWith("Open") || (tbSearch.Text.StartsWith("خ") && tbSearch.Text.Length > 3) ||
               tbSearch.Text.StartsWith(Welcome.Globals.FunctionsClass.changeLang("Open")) && tbSearch.Text.Length > 4)
                &&
               (SystemOptions.GetVal("Gift-Print-Report") == "Y" || SystemOptions.GetVal("Invoice-Report-Barcode") == "Y")
               )
            {
                GlobalVars.idParameter = tbSearch.Text.Substring(4);
                if (string.IsNullOrWhiteSpace(GlobalVars.idParameter)) return;
                Welcome.StartForm.myHome.TabMethod("new", "InvoicesEdit", SelveLor.Global.Functions.getLangStr("InvoiceEdit"));
                PP.Hide();
                tbSearch.Text = "";
                return;
            }
            #endregion

            // Ctrl+Enter runs even on an empty list; the click handler then returns unless the
            // text starts with SI/SO. Suppressing the key keeps the Enter from reaching the text
            // box.
            if (e.Control && e.KeyCode == Keys.Return)
            {
                addTheItem = true;
                e.SuppressKeyPress = e.Handled = true;
                listView1_MouseClick(null, null);
                return;
            }

            // Plain Enter needs at least one row, and it cancels any pending insert.
            if (e.KeyCode == Keys.Return && listView1.Items.Count != 0)
            {
                addTheItem = false;
                e.SuppressKeyPress = e.Handled = true;
                listView1_MouseClick(null, null);
                return;
            }
            // Down moves the highlight one row, staying on the last row at the end of the list,
            // and scrolls the new row into view. Assigning SuppressKeyPress = true also sets
            // Handled to true.
            if (e.KeyCode == Keys.Down)
            {
                e.Handled = false;
                e.SuppressKeyPress = true;
                currSelected++;
                if (currSelected >= listView1.Items.Count)
                    currSelected--;
                else
                {
                    // Relies on currSelected - 1 being the row highlighted before, which holds
                    // because every rebuild restarts at row 0.
                    listView1.Items[currSelected - 1].BackColor = Style.ControlsStyle.getColor(0, 15);
                    listView1.Items[currSelected - 1].Selected = false;

                    listView1.Items[currSelected].BackColor = Style.ControlsStyle.getColor(1, 20);
                    listView1.Items[currSelected].Selected = true;
                    listView1.Items[currSelected].Focused = true;

                    listView1.EnsureVisible(currSelected);
                }
                return;
            }
            // Up stops at row 0; with an empty list, -1 is clamped back to 0.
            if (e.KeyCode == Keys.Up)
            {
                e.SuppressKeyPress = e.Handled = true;
                currSelected--;
                if (currSelected < 0)
                    currSelected = 0;
                else
                {
                    listView1.Items[currSelected + 1].BackColor = Style.ControlsStyle.getColor(0, 15);
                    listView1.Items[currSelected + 1].Selected = false;

                    listView1.Items[currSelected].BackColor = Style.ControlsStyle.getColor(1, 20);
                    listView1.Items[currSelected].Selected = true;
                }
                return;
            }
        }

        /// <summary>
        /// Hiding starts the shrink animation through PP_VisibleChanged.
        /// </summary>
        private void pbBack_Click(object sender, EventArgs e)
        {
            PP.Hide();
        }

        /// <summary>
        /// Grow keeps the right edge at the parent's right side while the width rises. With width
        /// 300, the first tick puts Left at ParentWidth - 0, the next at ParentWidth - 15, and at
        /// the end Left snaps to ParentWidth - 300. Shrink sets Left = ParentWidth - (start - end),
        /// then narrows by 15 per tick and finally hides PP and clears dontDo. Exceptions, such as
        /// PP having no parent, are swallowed.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            try
            {
                if (start < end)
                {
                    PP.Left = PP.Parent.Width - (width - (end - start));
                    start += 15;
                    PP.Width += 15;
                    if (start >= end)
                    {
                        PP.Left = PP.Parent.Width - width;
                        timer1.Enabled = false;
                    }
                }
                else
                {
                    PP.Left = PP.Parent.Width - (start - end);
                    start -= 15;
                    PP.Width -= 15;
                    if (start <= end)
                    {
                        timer1.Enabled = false;
                        PP.Visible = false;
                        dontDo = false;
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// A scope change relabels the header, closes the list and reruns the search on the current
        /// text.
        /// </summary>
        private void listBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            lblSearchWhere.Text = Global.Functions.getLangStr("SearchIn", "") + " " + lbSearchWhere.SelectedItem.ToString();
            lbSearchWhere.Visible = false;
            tbSearch_TextChanged(null, null);
        }

        /// <summary>
        /// The scope list is toggled both by the arrow and by clicking the label, which is wired to
        /// this same handler.
        /// </summary>
        private void pbArrow_Click(object sender, EventArgs e)
        {
            lbSearchWhere.Visible = !lbSearchWhere.Visible;
        }

        /// <summary>
        /// Disposes only the designer component container; the images loaded in the constructor are
        /// not tracked by it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: right-to-left controls inside PP, which is anchored top, bottom and
        /// right. All the event handlers above are attached here, and the four scope labels set
        /// here are replaced in the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            this.PP = new Panel();
            this.lbSearchWhere = new ListBox();
            this.lblSearchWhere = new Label();
            this.pbArrow = new PictureBox();
            this.pbBack = new PictureBox();
            this.listView1 = new ListView();
            this.tbSearch = new TextBox();
            this.PP.SuspendLayout();
            ((ISupportInitialize)(this.pbArrow)).BeginInit();
            ((ISupportInitialize)(this.pbBack)).BeginInit();
            this.SuspendLayout();
            // 
            // PP
            // 
            this.PP.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
            this.PP.BackColor = SystemColors.ActiveCaption;
            this.PP.Controls.Add(this.lbSearchWhere);
            this.PP.Controls.Add(this.lblSearchWhere);
            this.PP.Controls.Add(this.pbArrow);
            this.PP.Controls.Add(this.pbBack);
            this.PP.Controls.Add(this.listView1);
            this.PP.Controls.Add(this.tbSearch);
            this.PP.Location = new Point(1, 0);
            this.PP.Margin = new Padding(4, 4, 4, 4);
            this.PP.Name = "PP";
            this.PP.RightToLeft = RightToLeft.Yes;
            this.PP.Size = new Size(299, 698);
            this.PP.TabIndex = 0;
            this.PP.VisibleChanged += new EventHandler(this.PP_VisibleChanged);
            // 
            // lbSearchWhere
            // 
            this.lbSearchWhere.FormattingEnabled = true;
            this.lbSearchWhere.ItemHeight = 16;
            this.lbSearchWhere.Items.AddRange(new object[] {
            "الكل",
            "الاصناف",
            "الحسابات",
            "الصفحات"});
            this.lbSearchWhere.Location = new Point(13, 59);
            this.lbSearchWhere.Margin = new Padding(4, 4, 4, 4);
            this.lbSearchWhere.Name = "lbSearchWhere";
            this.lbSearchWhere.Size = new Size(271, 116);
            this.lbSearchWhere.TabIndex = 1;
            this.lbSearchWhere.Visible = false;
            this.lbSearchWhere.SelectedIndexChanged += new EventHandler(this.listBox1_SelectedIndexChanged);
            // 
            // lblSearchWhere
            // 
            this.lblSearchWhere.AutoSize = true;
            this.lblSearchWhere.Location = new Point(53, 32);
            this.lblSearchWhere.Margin = new Padding(4, 0, 4, 0);
            this.lblSearchWhere.Name = "lblSearchWhere";
            this.lblSearchWhere.Size = new Size(71, 16);
            this.lblSearchWhere.TabIndex = 1;
            this.lblSearchWhere.Text = "بحث في الكل";
            this.lblSearchWhere.Click += new EventHandler(this.pbArrow_Click);
            // 
            // pbArrow
            // 
            this.pbArrow.Cursor = Cursors.Hand;
            this.pbArrow.Location = new Point(15, 27);
            this.pbArrow.Margin = new Padding(4, 4, 4, 4);
            this.pbArrow.Name = "pbArrow";
            this.pbArrow.Size = new Size(33, 31);
            this.pbArrow.SizeMode = PictureBoxSizeMode.StretchImage;
            this.pbArrow.TabIndex = 3;
            this.pbArrow.TabStop = false;
            this.pbArrow.Click += new EventHandler(this.pbArrow_Click);
            // 
            // pbBack
            // 
            this.pbBack.Cursor = Cursors.Hand;
            this.pbBack.Location = new Point(240, 7);
            this.pbBack.Margin = new Padding(4, 4, 4, 4);
            this.pbBack.Name = "pbBack";
            this.pbBack.Size = new Size(45, 42);
            this.pbBack.SizeMode = PictureBoxSizeMode.StretchImage;
            this.pbBack.TabIndex = 1;
            this.pbBack.TabStop = false;
            this.pbBack.Click += new EventHandler(this.pbBack_Click);
            // 
            // listView1
            // 
            this.listView1.BorderStyle = BorderStyle.None;
            this.listView1.ForeColor = SystemColors.Info;
            this.listView1.HideSelection = false;
            this.listView1.Location = new Point(13, 107);
            this.listView1.Margin = new Padding(4, 4, 4, 4);
            this.listView1.MultiSelect = false;
            this.listView1.Name = "listView1";
            this.listView1.RightToLeft = RightToLeft.Yes;
            this.listView1.RightToLeftLayout = true;
            this.listView1.Size = new Size(272, 575);
            this.listView1.TabIndex = 2;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = View.Tile;
            this.listView1.MouseClick += new MouseEventHandler(this.listView1_MouseClick);
            // 
            // tbSearch
            // 
            this.tbSearch.Location = new Point(13, 64);
            this.tbSearch.Margin = new Padding(4, 4, 4, 4);
            this.tbSearch.Name = "tbSearch";
            this.tbSearch.Size = new Size(271, 22);
            this.tbSearch.TabIndex = 1;
            this.tbSearch.Tag = " ";
            this.tbSearch.TextChanged += new EventHandler(this.tbSearch_TextChanged);
            this.tbSearch.KeyDown += new KeyEventHandler(this.tbSearch_KeyDown);
            // 
            // SearchPanel
            // 
            this.AutoScaleDimensions = new SizeF(8F, 16F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(575, 730);
            this.Controls.Add(this.PP);
            this.Margin = new Padding(4, 4, 4, 4);
            this.Name = "SearchPanel";
            this.Text = "SearchPanel";
            this.PP.ResumeLayout(false);
            this.PP.PerformLayout();
            ((ISupportInitialize)(this.pbArrow)).EndInit();
            ((ISupportInitialize)(this.pbBack)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
