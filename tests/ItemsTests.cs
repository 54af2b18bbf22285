using System;
using System.Linq;
using System.Windows.Forms;
using SelveLor.Classes;
using SelveLor.Items.ItemControls;
using Xunit;

namespace Enterprise.Tests
{
    public class ItemsProgram : AdminProgram
    {
        public new static readonly string Name = TestDb.Own("selvelor_items_test");
        public ItemsProgram() : base(Name) { }
    }

    [Collection("SelveLor database")]
    public class ItemsTests : IClassFixture<ItemsProgram>
    {
        static readonly string Name = ItemsProgram.Name;

        static string Scalar(string sql) => Convert.ToString(TestDb.Scalar(Name, sql));

        // The item types that a user enters first on a new database: categories and stock items.
        static void Types()
        {
            new ItemsTypes { ItemTypeId = "c_cont", ItemTypeString = "فئة", OrderNum = 1, isActive = 'Y' }.insert();
            new ItemsTypes { ItemTypeId = "a_store", ItemTypeString = "مخزني", OrderNum = 2, isActive = 'Y' }.insert();
        }

        static TreeView Tree(Control screen) => AdminProgram.Find<TreeView>(screen, "tree_Items");

        // The card that the tree opened: the name typed and saved, its tab closed (the tree's shows again).
        static void SaveCard(string name)
        {
            AddCard(AdminProgram.Screen, name);
            AdminProgram.Home.TabClose(false);
            AdminProgram.Pump(null, 200);
        }

        // A new item's card: the name typed and the item added; its ItemId.
        static string AddCard(Control card, string name)
        {
            AdminProgram.Find<TextBox>(card, "txt_ItemName").Text = name;
            Screens.Click(AdminProgram.Find<Control>(card, "btn_Add"));
            return Scalar($"SELECT ItemId FROM items WHERE ItemString = '{name}'");
        }

        // The menu of the tree's node (a right click) and its item of that caption clicked.
        static void Menu(Control screen, string id, string caption)
        {
            TreeView tree = Tree(screen);
            TreeNode node = tree.Nodes.Find(id, true).Single();
            typeof(TreeView).GetMethod("OnNodeMouseClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                .Invoke(tree, new object[] { new TreeNodeMouseClickEventArgs(node, MouseButtons.Right, 1, 0, 0) });
            tree.ContextMenuStrip.Items.Cast<ToolStripItem>().Single(i => i.Text == caption).PerformClick();
        }

        // On a new database a category is made from the tree under the root, then two items under it:
        // the card opens with the next number of each, and the tree shows them under the category.
        [Fact]
        public void CategoryAndItemsAreMadeThroughTheTree()
        {
            Types();
            Control tree = AdminProgram.Open("ItemsTree");
            Screens.Click(AdminProgram.Find<Control>(tree, "btn_AddCat"));
            SaveCard("مشروبات");
            string category = Scalar("SELECT ItemId FROM items WHERE ItemString = 'مشروبات'");
            Assert.Matches("^0[0-9]{3}$", category);
            Assert.Equal("0|c_cont|4", Scalar($"SELECT CONCAT(ItemParent, '|', ItemType, '|', ChRange) FROM items WHERE ItemId = '{category}'"));

            Tree(tree).SelectedNode = Tree(tree).Nodes.Find(category, true).Single();
            Screens.Click(AdminProgram.Find<Control>(tree, "btn_Add"));
            SaveCard("شاي");
            Menu(tree, category, "AddItem");
            SaveCard("قهوة");
            Assert.Equal($"{category}0001 شاي a_store 0|{category}0002 قهوة a_store 0", Scalar("SELECT GROUP_CONCAT(CONCAT_WS(' ', ItemId, ItemString, ItemType, ChRange) ORDER BY ItemId SEPARATOR '|') " +
                $"FROM items WHERE ItemParent = '{category}'"));
            Assert.Equal(new[] { category + "0001 شاي", category + "0002 قهوة" }, Tree(tree).Nodes.Find(category, true).Single().Nodes.Cast<TreeNode>().Select(n => n.Text));
        }

        static void Item(string id, string name, string parent, string type = "a_store") =>
            Assert.True(new Items { ItemId = id, ItemString = name, ItemParent = parent, ItemType = type, ChRange = type == "c_cont" ? 4 : 0, Barcode = "", ItemDefStore = 1, isActive = 'Y' }.insert());

        // An item that an invoice names is only marked deleted, one that none names is deleted for
        // good, and a category that still holds an item stays; an item moved to another category takes
        // its next number there, and its invoice line follows it.
        [Fact]
        public void TreeDeletesAndMovesItemsByTheirRows()
        {
            Types();
            Item("0905", "فئة الحذف", "0", "c_cont");
            Item("0906", "فئة النقل", "0", "c_cont");
            Item("09050001", "صنف مفوتر", "0905");
            Item("09050002", "صنف جديد", "0905");
            Item("09060001", "صنف منقول", "0906");
            using (var con = TestDb.Open(Name))
                TestDb.Exec(con, "INSERT INTO invoicesdet (theInvoiceId, theItemId, Quantity) VALUES (9001, '09050001', 1), (9001, '09060001', 2);");
            Control tree = AdminProgram.Open("ItemsTree");

            AdminProgram.AnsweringOk(() => Menu(tree, "09050001", "Delete"));
            AdminProgram.AnsweringOk(() => Menu(tree, "09050002", "Delete"));
            AdminProgram.AnsweringOk(() => Menu(tree, "0905", "Delete"));
            Assert.Equal("09050001 N|0905 Y", Scalar("SELECT GROUP_CONCAT(CONCAT(ItemId, ' ', isActive) ORDER BY ItemId DESC SEPARATOR '|') FROM items WHERE ItemId LIKE '0905%'"));

            Menu(tree, "09060001", "Move");
            AdminProgram.Find<Label>(tree, "lbl_MoveToId").Text = "0905";
            Screens.Click(AdminProgram.Find<Control>(tree, "btn_Add"));
            Assert.Equal("0905", Scalar("SELECT ItemParent FROM items WHERE ItemString = 'صنف منقول'"));
            Assert.Equal("09050002", Scalar("SELECT theItemId FROM invoicesdet WHERE theInvoiceId = 9001 AND Quantity = 2"));
            Assert.Equal("09050002 صنف منقول", Tree(tree).Nodes.Find("0905", true).Single().Nodes[0].Text);
        }

        // The item card opened on a database whose item types are not entered yet, and without a
        // category (the home search's and the invoices' "add item"), says so instead of closing the program.
        [Fact]
        public void ItemCardWithoutTypesOrCategoryAsksForTheTypes()
        {
            using (var con = TestDb.Open(Name)) TestDb.Exec(con, "DELETE FROM itemstypes;");
            try
            {
                SelveLor.Welcome.Globals.GlobalVars.parameter1 = 0;
                SelveLor.Welcome.Globals.GlobalVars.parameter2 = "";
                SelveLor.Welcome.Globals.GlobalVars.idParameter = "0999";
                Control card = AdminProgram.Open("ItemsNew");
                Assert.Contains(card.Controls.OfType<Label>(), l => l.Text == "أدخل أنواع الأصناف أولاً");
                AdminProgram.Home.TabClose(false);
            }
            finally { Types(); }
            // Only the category type: no type is left for an item.
            using (var con = TestDb.Open(Name)) TestDb.Exec(con, "DELETE FROM itemstypes WHERE ItemTypeId <> 'c_cont';");
            try
            {
                SelveLor.Welcome.Globals.GlobalVars.parameter2 = "0";
                SelveLor.Welcome.Globals.GlobalVars.idParameter = "0999";
                Control card = AdminProgram.Open("ItemsNew");
                Assert.Contains(card.Controls.OfType<Label>(), l => l.Text == "أدخل أنواع الأصناف أولاً");
                AdminProgram.Home.TabClose(false);
            }
            finally { Types(); }
        }

        // A new item's card opened without a number stays open: an empty number is no item's (the
        // items' empty prop6 matched it, and the card closed its tab as for a number taken).
        [Fact]
        public void ItemCardWithoutANumberOpens()
        {
            Types();
            Item("09420001", "صنف قبل البطاقة", "0");
            SelveLor.Welcome.Globals.GlobalVars.parameter2 = "0";
            SelveLor.Welcome.Globals.GlobalVars.idParameter = "";
            int tabs = AdminProgram.Home.tabControl1.TabCount;
            Screens.Answering(() => AdminProgram.Open("ItemsNew"));
            Assert.Equal(tabs + 1, AdminProgram.Home.tabControl1.TabCount);
            AdminProgram.Home.TabClose(false);
        }

        // An item's card from the tree when the category's type comes first in the types (as a user enters
        // them): the card shows the item's name caption, its price tab and its Add button inside the tab
        // (not what the category's type hides while it is chosen first), and saves the price typed there.
        [Fact]
        public void ItemCardAfterTheCategoryTypeSavesThePriceAndOpensTheNextItem()
        {
            Types();
            var list = new PriceLists { PriceListString = "جمهور الشجرة", PriceListDesc = "", PriceListType = '1', isActive = 'Y' };
            list.insert();
            long listId = Convert.ToInt64(Scalar("SELECT MAX(PriceListId) FROM pricelists"));
            Control tree = AdminProgram.Open("ItemsTree");
            Tree(tree).SelectedNode = Tree(tree).Nodes[0];
            Screens.Click(AdminProgram.Find<Control>(tree, "btn_Add"));
            AdminProgram.Pump(null, 300);
            Control card = AdminProgram.Screen;
            Assert.Equal("اسم الصنف", AdminProgram.Find<Label>(card, "L_TextName").Text);
            var row = AdminProgram.Find<Panel>(card, "PPrices").Controls.OfType<SelveLor.Items.PriceListInfo>().Single(r => r.getItemsPrices().PriceListId == listId);
            Assert.True(row.txt_SellPrice.Visible);
            Control add = AdminProgram.Find<Control>(card, "btn_Add");
            Assert.True(card.ClientRectangle.Contains(card.RectangleToClient(add.RectangleToScreen(add.ClientRectangle))));
            AdminProgram.Find<TextBox>(card, "txt_ItemName").Text = "سكر الشجرة";
            row.txt_SellPrice.Text = "4.5";
            Screens.Click(add);
            Assert.Equal("4.5", Scalar($"SELECT p.SellPrice + 0 FROM itemsprices AS p JOIN items AS i ON i.ItemId = p.ItemId WHERE i.ItemString = 'سكر الشجرة' AND p.PriceListId = {listId}"));

            // "New" on the saved item's card opens the next item's card, numbered in its category as the tree numbers it.
            Screens.Click(AdminProgram.Find<Control>(card, "btn_new"));
            AdminProgram.Pump(null, 300);
            Items.IsFullTree("0", out string next);
            Assert.Matches("^0[0-9]{3}$", next);
            Assert.Equal(next, AdminProgram.Find<TextBox>(AdminProgram.Screen, "txt_ItemId").Text);
            CloseCardAndTree();
        }

        // The name of an item screen typed into the tile editor's screen box (P05) stays in the box: a
        // letter typed on the home page opens its search panel only when no box of the page has the focus.
        [Fact]
        public void AScreenNameTypedInTheTileEditorStaysInItsBox()
        {
            AdminProgram.Home.tabControl1.SelectedIndex = 0;
            Control home = AdminProgram.Home.tabControl1.TabPages[0].Controls[0];
            typeof(SelveLor.Home.MainForm).GetMethod("P05_Click", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(AdminProgram.Home, new object[] { null, EventArgs.Empty });
            try
            {
                ComboBox box = AdminProgram.Find<ComboBox>(home, "cmb_Form");
                AdminProgram.Home.ActiveControl = box;
                typeof(SelveLor.Home.MainForm).GetMethod("MainForm_KeyDown", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                    .Invoke(AdminProgram.Home, new object[] { null, new KeyEventArgs(Keys.I) });
                Assert.False(AdminProgram.Find<TextBox>(home, "tbSearch").Parent.Visible);
            }
            finally
            {
                typeof(SelveLor.Home.MainForm).GetMethod("P05_Click", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(AdminProgram.Home, new object[] { null, EventArgs.Empty });
            }
        }

        // The older items' screen: two items added in the chosen category take its next numbers, one is
        // renamed from the list, and an item without a name is not saved.
        [Fact]
        public void ItemsFormAddsAndSavesItemsInTheirCategory()
        {
            Types();
            Item("0908", "فئة الشاشة", "0", "c_cont");
            Control screen = AdminProgram.Open("ItemsOld");
            Label parent = AdminProgram.Find<Label>(screen, "lbl_ParentId");
            foreach (string name in new[] { "أرز", "سكر" })
            {
                Screens.Click(AdminProgram.Find<Control>(screen, "btn_New"));
                parent.Text = "0908";
                AdminProgram.Find<TextBox>(screen, "txt_ItemName").Text = name;
                AdminProgram.Find<ComboBox>(screen, "cmb_Type").SelectedValue = "a_store";
                AdminProgram.Find<TextBox>(screen, "txt_Cost").Text = "2.5";
                Screens.Click(AdminProgram.Find<Control>(screen, "btn_Save"));
            }
            Assert.Equal("09080001 أرز a_store 2.5|09080002 سكر a_store 2.5", Scalar("SELECT GROUP_CONCAT(CONCAT_WS(' ', ItemId, ItemString, ItemType, ItemCost) ORDER BY ItemId SEPARATOR '|') FROM items WHERE ItemParent = '0908'"));

            DataGridView list = AdminProgram.Find<DataGridView>(screen, "dgv");
            int row = list.Rows.Cast<DataGridViewRow>().Single(r => r.Cells[0].Value.ToString() == "09080001").Index;
            typeof(DataGridView).GetMethod("OnCellClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(list, new object[] { new DataGridViewCellEventArgs(0, row) });
            Assert.Equal("أرز", AdminProgram.Find<TextBox>(screen, "txt_ItemName").Text);
            // The item's category is shown without its searcher's list over the cost and note.
            Assert.DoesNotContain(screen.Controls.OfType<ListBox>(), l => l.Visible);
            AdminProgram.Find<TextBox>(screen, "txt_ItemName").Text = "أرز بسمتي";
            Screens.Click(AdminProgram.Find<Control>(screen, "btn_Save"));
            Assert.Equal("أرز بسمتي", Scalar("SELECT ItemString FROM items WHERE ItemId = '09080001'"));

            Screens.Click(AdminProgram.Find<Control>(screen, "btn_New"));
            Screens.Click(AdminProgram.Find<Control>(screen, "btn_Save"));
            Assert.Equal("2", Scalar("SELECT COUNT(*) FROM items WHERE ItemParent = '0908'"));
        }

        // Items typed as on a sheet, each row into its new row: a category under the root, then two items
        // under it by its name (a type by its name, the other by its id), with their prices in price list 1
        // and the quantity of one in an opening buy invoice; a row of an unknown category stops the entry
        // and stays listed, kept for the next opening.
        [Fact]
        public void ExcelItemsEntersTheRowsAsItems()
        {
            Types();
            Control screen = AdminProgram.Open("ExcelItems");
            DataGridView sheet = AdminProgram.Find<DataGridView>(screen, "dgv");
            Screens.TypeRow(sheet, 0, "", "خضار الورقة", "c_cont", "0", "", "", "", "3");
            Screens.TypeRow(sheet, 0, "111", "بندورة", "مخزني", "خضار الورقة", "5", "3", "10", "", "Tomato");
            Screens.TypeRow(sheet, 0, "112", "خيار", "a_store", "خضار الورقة", "4", "2");
            Screens.TypeRow(sheet, 0, "113", "فجل", "a_store", "لا فئة", "1", "1");
            Screens.TypeRow(sheet, 0, "114", "جزر", "a_store", "خضار الورقة", "1", "1");
            AdminProgram.Find<Button>(screen, "button1").PerformClick();

            string category = Scalar("SELECT ItemId FROM items WHERE ItemString = 'خضار الورقة'");
            Assert.Equal("0|c_cont|3", Scalar($"SELECT CONCAT(ItemParent, '|', ItemType, '|', ChRange) FROM items WHERE ItemId = '{category}'"));
            Assert.Equal($"{category}001 بندورة 111 Tomato 5 3|{category}002 خيار 112  4 2", Scalar("SELECT GROUP_CONCAT(CONCAT_WS(' ', i.ItemId, i.ItemString, i.Barcode, i.prop6, p.SellPrice, p.BuyPrice) ORDER BY i.ItemId SEPARATOR '|') " +
                $"FROM items AS i JOIN itemsprices AS p ON p.ItemId = i.ItemId AND p.PriceListId = 1 WHERE i.ItemParent = '{category}'"));
            Assert.Equal("Buy 1 10.000000 3", Scalar($"SELECT CONCAT_WS(' ', i.InvoiceType, COUNT(*), d.Quantity, d.Price) FROM invoicesdet AS d JOIN invoices AS i ON i.InvoiceId = d.theInvoiceId WHERE d.theItemId LIKE '{category}%' GROUP BY i.InvoiceId"));
            Assert.Equal(new[] { "فجل", "جزر" }, sheet.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).Select(r => r.Cells[1].Value.ToString()));
            Assert.Equal("فجل|جزر", Scalar("SELECT GROUP_CONCAT(itemname SEPARATOR '|') FROM excelitems"));
            AdminProgram.Home.TabClose(false);
        }

        // A category and an item are added to the items whose price is not the account's last price:
        // the category's items are covered by it; the item switched off in the list, or taken off it, is not.
        [Fact]
        public void LastPriceExceptionsCoverAnItemOrACategorysItems()
        {
            Item("0910", "فئة السعر", "0", "c_cont");
            Item("09100001", "صنف الفئة", "0910");
            Item("09110001", "صنف وحده", "0");
            Control screen = AdminProgram.Open("ItemLastPriceManage");
            Label id = AdminProgram.Find<Label>(screen, "lbl_ItemId");
            foreach (string item in new[] { "0910", "09110001" })
            {
                id.Text = item;
                Screens.Click(AdminProgram.Find<Control>(screen, "btn_Add"));
            }
            Assert.Equal("0910 1|09110001 1", Scalar("SELECT GROUP_CONCAT(CONCAT_WS(' ', theItemId, isActive) ORDER BY theItemId SEPARATOR '|') FROM itemlastpricemanage"));
            Assert.False(SelveLor.Classes.ItemLastPriceManage.Item_Privilage("09100001"));

            DataGridView list = AdminProgram.Find<DataGridView>(screen, "dgv");
            list.Rows.Cast<DataGridViewRow>().Single(r => r.Cells[0].Value.ToString() == "09110001").Cells[2].Value = false;
            Assert.Equal("0", Scalar("SELECT CONCAT(isActive) FROM itemlastpricemanage WHERE theItemId = '09110001'"));
            Assert.True(SelveLor.Classes.ItemLastPriceManage.Item_Privilage("09110001"));
            list.CurrentCell = list.Rows.Cast<DataGridViewRow>().Single(r => r.Cells[0].Value.ToString() == "0910").Cells[0];
            Screens.Click(AdminProgram.Find<Control>(screen, "btn_Delete"));
            Assert.Equal("09110001", Scalar("SELECT GROUP_CONCAT(theItemId) FROM itemlastpricemanage"));
            Assert.True(SelveLor.Classes.ItemLastPriceManage.Item_Privilage("09100001"));
        }

        // An offer of 3 of an item at 5, which the sell invoice applies when the item's barcode is read three
        // times (option 3rod-More-Than-One-Item): the line costs the offer's price. Each read plays the success
        // sound of the program's folder (its missing file closed the program under Mono).
        [Fact]
        public void TheSellInvoiceAppliesAnOfferToTheItemsReadByBarcode()
        {
            Types();
            Item("0941", "فئة العروض", "0", "c_cont");
            Assert.True(new Items { ItemId = "09410001", ItemString = "كولا العرض", ItemParent = "0941", ItemType = "a_store", Barcode = "941001", ItemDefStore = 1, isActive = 'Y' }.insert());
            using (var con = TestDb.Open(Name))
                TestDb.Exec(con, "INSERT INTO offers (Id, Name, Price, ItemId, Quantity, UnitId) VALUES (941, 'عرض الكولا', 5, '09410001', 3, 0);");
            System.IO.File.Copy(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "dida.wav"), "dida.wav", true);
            SelveLor.Classes.Database.SystemOptions.StoreOneOption("3rod-More-Than-One-Item", "Y");
            try
            {
                Control invoice = AdminProgram.Open("InvoicesSellNew");
                TextBox box = AdminProgram.Find<TextBox>(invoice, "txt_BarCode");
                Panel line = null;
                for (int i = 0; i < 3; i++)
                {
                    box.Text = "941001";
                    typeof(Control).GetMethod("OnKeyDown", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(box, new object[] { new KeyEventArgs(Keys.Return) });
                    AdminProgram.Pump(null, 200);
                    // The item has no price yet: the user types it on its line after the first read.
                    line = AdminProgram.Find<Panel>(invoice, "PAll").Controls.OfType<Panel>().Single(p => p.Controls["itemId"]?.Text == "09410001");
                    if (i == 0) line.Controls["T3"].Text = "2";
                }
                Assert.Equal(3, double.Parse(line.Controls["T1"].Text));
                Assert.Equal(5, double.Parse(line.Controls["TPrice"].Text));
                AdminProgram.Home.TabClose(false);
            }
            finally { SelveLor.Classes.Database.SystemOptions.StoreOneOption("3rod-More-Than-One-Item", "N"); }
        }

        // An offer of two items (2 of one, 1 of the other) at 10 is saved with its two lines, which the
        // invoices find (Offers.IsOffer); saved again without a line and ending yesterday, the invoices
        // no longer find it; deleted, its lines go.
        [Fact]
        public void OfferIsSavedWithItsLinesAndEnds()
        {
            Item("09120001", "صنف العرض 1", "0");
            Item("09120002", "صنف العرض 2", "0");
            string both = "(itemid = '09120001' AND Quantity = '2' AND UnitId = '0') OR (itemid = '09120002' AND Quantity = '1' AND UnitId = '0')";
            Control screen = AdminProgram.Open("Offers");
            AdminProgram.Find<TextBox>(screen, "txt_Name").Text = "عرض الصيف";
            AdminProgram.Find<TextBox>(screen, "txt_Price").Text = "10";
            foreach (var line in new[] { ("09120001", "2"), ("09120002", "1") })
            {
                AdminProgram.Find<Label>(screen, "lbl_ItemId").Text = line.Item1;
                AdminProgram.Find<TextBox>(screen, "txt_Quantity").Text = line.Item2;
                AdminProgram.Find<Button>(screen, "btn_AddLine").PerformClick();
            }
            Screens.Click(AdminProgram.Find<Control>(screen, "btn_Save"));
            long id = SelveLor.Classes.Offers.IsOffer(both);
            Assert.NotEqual(0, id);
            Assert.Equal("09120001 2 10 عرض الصيف|09120002 1 10 عرض الصيف", Scalar($"SELECT GROUP_CONCAT(CONCAT_WS(' ', ItemId, Quantity, Price, Name) ORDER BY DetId SEPARATOR '|') FROM offers WHERE Id = {id}"));

            DataGridView lines = AdminProgram.Find<DataGridView>(screen, "dgv_Lines");
            lines.Rows.RemoveAt(1);
            DateTimePicker date = AdminProgram.Find<DateTimePicker>(screen, "dtp_Date");
            date.Checked = true;
            date.Value = DateTime.Today.AddDays(-1);
            Screens.Click(AdminProgram.Find<Control>(screen, "btn_Save"));
            Assert.Equal("1", Scalar($"SELECT COUNT(*) FROM offers WHERE Id = {id}"));
            Assert.Equal(0, SelveLor.Classes.Offers.IsOffer("(itemid = '09120001' AND Quantity = '2' AND UnitId = '0')"));
            Assert.Equal(id, SelveLor.Classes.Offers.IsOffer("(itemid = '09120001' AND Quantity = '2' AND UnitId = '0')", false));

            AdminProgram.AnsweringOk(() => Screens.Click(AdminProgram.Find<Control>(screen, "btn_Delete")));
            Assert.Equal("0", Scalar($"SELECT COUNT(*) FROM offers WHERE Id = {id}"));
        }

        // Two twins of an item are paired both ways; one taken off the list is unpaired both ways, and
        // an item is not its own twin.
        [Fact]
        public void TwinItemsArePairedBothWays()
        {
            Item("09130001", "صنف أصل", "0");
            Item("09130002", "توأم 1", "0");
            Item("09130003", "توأم 2", "0");
            Control screen = AdminProgram.Open("ItemsPairs");
            AdminProgram.Find<Label>(screen, "lbl_ItemId").Text = "09130001";
            foreach (string twin in new[] { "09130002", "09130003", "09130001" })
            {
                AdminProgram.Find<Label>(screen, "lbl_PairId").Text = twin;
                Screens.Click(AdminProgram.Find<Control>(screen, "btn_Add"));
            }
            string pairs = "SELECT GROUP_CONCAT(CONCAT(ItemId, '>', theItemId) ORDER BY ItemId, theItemId SEPARATOR '|') FROM itemspairs WHERE ItemId LIKE '0913%'";
            Assert.Equal("09130001>09130002|09130001>09130003|09130002>09130001|09130003>09130001", Scalar(pairs));
            DataGridView list = AdminProgram.Find<DataGridView>(screen, "dgv");
            list.CurrentCell = list.Rows.Cast<DataGridViewRow>().Single(r => r.Cells[1].Value.ToString() == "09130003").Cells[1];
            Screens.Click(AdminProgram.Find<Control>(screen, "btn_Delete"));
            Assert.Equal("09130001>09130002|09130002>09130001", Scalar(pairs));
        }

        // Two items of a supplier are listed as his, an item is not listed twice, and one taken off is no
        // longer his.
        [Fact]
        public void SupplierItemsAreAddedAndTakenOff()
        {
            Item("09140001", "صنف المورد 1", "0");
            Item("09140002", "صنف المورد 2", "0");
            string supplier = CoreDatabase.NewAccount("7", "مورد الأصناف");
            Control screen = AdminProgram.Open("ItemSupplierAccounts");
            AdminProgram.Find<Label>(screen, "lbl_AccountId").Text = supplier;
            foreach (string item in new[] { "09140001", "09140002", "09140002" })
            {
                AdminProgram.Find<Label>(screen, "lbl_ItemId").Text = item;
                Screens.Click(AdminProgram.Find<Control>(screen, "btn_Add"));
            }
            string rows = $"SELECT GROUP_CONCAT(theItemId ORDER BY theItemId) FROM itemsupplieraccounts WHERE itemaccountid = '{supplier}'";
            Assert.Equal("09140001,09140002", Scalar(rows));
            DataGridView list = AdminProgram.Find<DataGridView>(screen, "dgv");
            Assert.Equal(2, list.Rows.Count);
            list.CurrentCell = list.Rows.Cast<DataGridViewRow>().Single(r => r.Cells[2].Value.ToString() == "صنف المورد 1").Cells[1];
            Screens.Click(AdminProgram.Find<Control>(screen, "btn_Delete"));
            Assert.Equal("09140002", Scalar(rows));
        }

        // Two items of a supplier are kept with his note and price; saved again, one takes the new price;
        // taken off his list, another supplier keeps it.
        [Fact]
        public void SuppliersItemsKeepTheirNoteAndPrice()
        {
            Item("09150001", "صنف السعر 1", "0");
            Item("09150002", "صنف السعر 2", "0");
            string supplier = CoreDatabase.NewAccount("7", "مورد الأسعار"), other = CoreDatabase.NewAccount("7", "مورد آخر");
            new ItemAccounts { ItemAccountId = other, theItemId = "09150001", ItemNote = "", ItemPrice = 7 }.insert();
            Control screen = AdminProgram.Open("ItemsAccount");
            AdminProgram.Find<Label>(screen, "lbl_AccountId").Text = supplier;
            foreach (var row in new[] { ("09150001", "علبة", "4.5"), ("09150002", "كيس", "2"), ("09150002", "كيس", "2.25") })
            {
                AdminProgram.Find<Label>(screen, "lbl_ItemId").Text = row.Item1;
                AdminProgram.Find<TextBox>(screen, "txt_Note").Text = row.Item2;
                AdminProgram.Find<TextBox>(screen, "txt_Price").Text = row.Item3;
                Screens.Click(AdminProgram.Find<Control>(screen, "btn_Add"));
            }
            string rows = $"SELECT GROUP_CONCAT(CONCAT_WS(' ', theItemId, itemnote, itemprice) ORDER BY theItemId SEPARATOR '|') FROM itemaccounts WHERE itemaccountid = '{supplier}'";
            Assert.Equal("09150001 علبة 4.5|09150002 كيس 2.25", Scalar(rows));
            DataGridView list = AdminProgram.Find<DataGridView>(screen, "dgv");
            list.CurrentCell = list.Rows.Cast<DataGridViewRow>().Single(r => r.Cells[0].Value.ToString() == "09150001").Cells[0];
            Screens.Click(AdminProgram.Find<Control>(screen, "btn_Delete"));
            Assert.Equal("09150002 كيس 2.25", Scalar(rows));
            Assert.Equal("7", Scalar($"SELECT itemprice FROM itemaccounts WHERE itemaccountid = '{other}' AND theItemId = '09150001'"));
        }

        // The accounts allowed to an item's profile: a profile chosen on a new list shows its stored
        // accounts, and saving the list keeps them.
        [Fact]
        public void AProfileChosenOnANewListKeepsItsAccounts()
        {
            string first = CoreDatabase.NewAccount("6", "حساب البروفيل 1"), second = CoreDatabase.NewAccount("6", "حساب البروفيل 2");
            foreach (string account in new[] { first, second })
                Assert.True(new ItemAccountsAllowed { theItemId = "09160001", theaccountid = account }.Replace());
            Control screen = AdminProgram.Open("ItemAccountsAllowed");
            Screens.Click(AdminProgram.Find<Control>(screen, "btn_New"));
            AdminProgram.Find<TextBox>(screen, "txt_ItemString_al").Text = "صنف البروفيل";
            AdminProgram.Find<Label>(screen, "lbl_ItemId_al").Text = "0916";
            AdminProgram.Find<Label>(screen, "lbl_ItemId_bl").Text = "09160001";
            Screens.Click(AdminProgram.Find<Control>(screen, "btn_Save"));
            Assert.Equal(string.Join(",", new[] { first, second }.OrderBy(a => a)), Scalar("SELECT GROUP_CONCAT(theaccountid ORDER BY theaccountid) FROM itemaccountsallowed WHERE theItemId = '09160001'"));
            AdminProgram.Home.TabClose(false);
        }

        // The earnings of an item bought at 5 and sold twice at 9 (4 and 2): each sale with its cost and
        // profit, and the totals; the same report of a colour finds only the sale in that colour.
        [Fact]
        public void ItemsEarningsShowEachSaleWithItsCostAndProfit()
        {
            Item("09160001", "صنف الربح", "0");
            string supplier = CoreDatabase.NewAccount("7", "مورد الربح"), customer = CoreDatabase.NewAccount("6", "زبون الربح");
            Invoices buy = CoreDatabase.Invoice("Buy", supplier, ("09160001", 10, 5));
            Invoices sale = CoreDatabase.Invoice("Sell", customer, ("09160001", 4, 9));
            Invoices red = CoreDatabase.Invoice("Sell", customer, ("09160001", 2, 9));
            // The costs of the sales, as the invoice screen keeps them (costsdet), from the purchase.
            using (var con = TestDb.Open(Name))
                TestDb.Exec(con, $"UPDATE invoicesdet SET Color = 'أحمر' WHERE theInvoiceId = {red.InvoiceId};" +
                    $"INSERT INTO costsdet (theInvoiceId, Quantity, Cost, Price, theItemId, relatedInvoiceId, relatedDetId) VALUES ({sale.InvoiceId}, 4, 5, 9, '09160001', {buy.InvoiceId}, 1), ({red.InvoiceId}, 2, 5, 9, '09160001', {buy.InvoiceId}, 1);");
            Control screen = AdminProgram.Open("ItemsEarningsAll09160001");
            Screens.Click(AdminProgram.Find<Control>(screen, "btn_Show"));
            DataGridView rows = AdminProgram.Find<DataGridView>(screen, "dgv");
            Assert.Equal(new[] { "2|18|10|8", "4|36|20|16" }, rows.Rows.Cast<DataGridViewRow>().Select(r => string.Join("|", r.Cells["الكمية"].Value, r.Cells["السعر الكلي"].Value,
                r.Cells["التكلفة الكلية"].Value, r.Cells["صافي الربح"].Value)).OrderBy(r => r));
            Assert.Equal("الكمية: 6.0    المبيعات: 54.0    التكلفة: 30.0    صافي الربح: 24.0", AdminProgram.Find<Label>(screen, "lbl_Total").Text);

            screen = AdminProgram.Open("ItemsEarningsAllColorSize09160001");
            AdminProgram.Find<TextBox>(screen, "txt_Color").Text = "أحمر";
            Screens.Click(AdminProgram.Find<Control>(screen, "btn_Show"));
            Assert.Equal("الكمية: 2.0    المبيعات: 18.0    التكلفة: 10.0    صافي الربح: 8.0", AdminProgram.Find<Label>(screen, "lbl_Total").Text);
        }

        static string[] Rows(Control screen, params string[] columns) => AdminProgram.Find<DataGridView>(screen, "dgv").Rows.Cast<DataGridViewRow>()
            .Select(r => string.Join("|", columns.Select(c => r.Cells[c].Value))).ToArray();

        // An item's movement: a purchase of 10 two months ago is the balance before the month shown,
        // then a sale of 4 to one customer and of 2 to another; of one customer only his sale, his own
        // balance.
        [Fact]
        public void ItemMovementShowsEachLineWithTheBalanceAfterIt()
        {
            Item("09170001", "صنف الحركة", "0");
            string supplier = CoreDatabase.NewAccount("7", "مورد الحركة"), customer = CoreDatabase.NewAccount("6", "زبون الحركة"), other = CoreDatabase.NewAccount("6", "زبون آخر");
            Invoices buy = CoreDatabase.Invoice("Buy", supplier, ("09170001", 10, 5));
            CoreDatabase.Invoice("Sell", customer, ("09170001", -4, 9));
            CoreDatabase.Invoice("Sell", other, ("09170001", -2, 9));
            using (var con = TestDb.Open(Name)) TestDb.Exec(con, $"UPDATE invoices SET InvoiceDate = DATE_SUB(NOW(), INTERVAL 2 MONTH) WHERE InvoiceId = {buy.InvoiceId};");
            Control screen = AdminProgram.Open("ItemsDetails");
            AdminProgram.Find<Label>(screen, "lbl_Item").Text = "09170001";
            Screens.Click(AdminProgram.Find<Control>(screen, "btn_Show"));
            Assert.Equal(new[] { "||10", "زبون الحركة|4|6", "زبون آخر|2|4" }, Rows(screen, "الحساب", "صادر", "الرصيد"));

            SelveLor.Welcome.Globals.GlobalVars.idParameter = "D09170001";
            screen = AdminProgram.Open("ItemsDetailsEdit" + customer);
            Assert.Equal(new[] { "|0", "4|-4" }, Rows(screen, "صادر", "الرصيد"));
        }

        // The free quantity of an item bought into two stores, in each of them (no picker's list left
        // open over the screen); with the orders' view, what each kind of invoice moved and the total.
        [Fact]
        public void ItemStoresShowTheQuantityInEachStore()
        {
            Item("09180001", "صنف المخازن", "0");
            using (var con = TestDb.Open(Name)) TestDb.Exec(con, "INSERT IGNORE INTO stores (StoreId, StoreString, isActive) VALUES (2, 'المخزن الثاني', 'Y');");
            string supplier = CoreDatabase.NewAccount("7", "مورد المخازن");
            Invoices buy = CoreDatabase.Invoice("Buy", supplier, ("09180001", 10, 5), ("09180001", 3, 5));
            using (var con = TestDb.Open(Name)) TestDb.Exec(con, $"UPDATE invoicesdet SET StoreId = 2 WHERE theInvoiceId = {buy.InvoiceId} AND Quantity = 3;");
            Control screen = AdminProgram.Open("ItemsStores09180001");
            Assert.Equal(new[] { "المخزن|10", "المخزن الثاني|3" }, Rows(screen, "المخزن", "الكمية"));
            Assert.DoesNotContain(screen.Controls.OfType<ListBox>(), l => l.Visible);
            screen = AdminProgram.Open("ItemsStoresOrder09180001");
            Assert.Equal(new[] { "Buy|13", "المجموع|13" }, Rows(screen, "النوع", "الكمية").Select(r => r.Replace(".000000", "")).ToArray());
        }

        // A deleted item that documents name is listed among the deleted items; given back, it is active
        // and no longer listed.
        [Fact]
        public void DeletedItemIsListedAndGivenBack()
        {
            Item("09190001", "صنف محذوف", "0");
            Assert.True(Items.Temporarydelete("09190001"));
            Control screen = AdminProgram.Open("ItemsDeleted");
            AdminProgram.Find<TextBox>(screen, "txt_SearchString").Text = "محذوف";
            DataGridView list = AdminProgram.Find<DataGridView>(screen, "dgv");
            Assert.Equal("09190001", list.Rows.Cast<DataGridViewRow>().Single().Cells[0].Value);
            list.CurrentCell = list.Rows[0].Cells[0];
            Screens.Click(AdminProgram.Find<Control>(screen, "btn_Restore"));
            Assert.Equal("Y", Scalar("SELECT isActive FROM items WHERE ItemId = '09190001'"));
            Assert.Empty(list.Rows.Cast<DataGridViewRow>());
        }

        // The batches of a dated item that expire within the month: the one still in stock; with the
        // sold ones, the sold-out batch too; not the batch that expires later.
        [Fact]
        public void ExpiryReportListsTheBatchesThatExpireByTheDate()
        {
            Item("09200001", "صنف التاريخ", "0", "a_storeDate");
            using (var con = TestDb.Open(Name))
                TestDb.Exec(con, "INSERT INTO itemdate (INum, IDate, ItemId, UsedINum) VALUES (10, DATE_ADD(CURDATE(), INTERVAL 10 DAY), '09200001', 4), " +
                    "(5, DATE_ADD(CURDATE(), INTERVAL 5 DAY), '09200001', 5), (3, DATE_ADD(CURDATE(), INTERVAL 60 DAY), '09200001', 0);");
            Control screen = AdminProgram.Open("ItemsDateReport09200001");
            Assert.Equal(new[] { "10|6" }, Rows(screen, "العدد الكلي", "العدد المتبقي").Select(r => r.Replace(".00", "")).ToArray());
            AdminProgram.Find<CheckBox>(screen, "chk_Sold").Checked = true;
            Screens.Click(AdminProgram.Find<Control>(screen, "btn_Show"));
            Assert.Equal(new[] { "5|0", "10|6" }, Rows(screen, "العدد الكلي", "العدد المتبقي").Select(r => r.Replace(".00", "")).ToArray());
        }

        // An item's quantity by colour and size: red in sizes 40 (5 bought, 1 sold) and 42, blue in 40.
        [Fact]
        public void ColourSizeReportSumsTheQuantityOfEachColourAndSize()
        {
            Item("09210001", "حذاء", "0", "a_Shoes");
            using (var con = TestDb.Open(Name))
                TestDb.Exec(con, "INSERT INTO invoicesdet (theInvoiceId, theItemId, Quantity, Color, Size) VALUES (9210, '09210001', 5, '1█أحمر', '40'), (9210, '09210001', 3, '1█أحمر', '42'), " +
                    "(9210, '09210001', 2, '2█أزرق', '40'), (9211, '09210001', -1, '1█أحمر', '40');");
            Control screen = AdminProgram.Open("ItemsSizeCol09210001");
            Assert.Equal(new[] { "أحمر|4|3|7", "أزرق|2||2" }, Rows(screen, "اللون", "40", "42", "المجموع"));
            Assert.Equal("المجموع: 9", AdminProgram.Find<Label>(screen, "lbl_Total").Text);
        }

        // The cost of an item bought at 4 and then at 6 (10 each) put right: their average with the
        // option Item-Costs-Added-Factor "Y-1" (a new database's), the last purchase's price without it.
        [Fact]
        public void CostRepairWorksTheCostOutFromThePurchases()
        {
            Item("09220001", "صنف التكلفة", "0");
            string supplier = CoreDatabase.NewAccount("7", "مورد التكلفة");
            CoreDatabase.Invoice("Buy", supplier, ("09220001", 10, 4));
            CoreDatabase.Invoice("Buy", supplier, ("09220001", 10, 6));
            Control screen = AdminProgram.Open("ItemsCostRepair");
            AdminProgram.Find<Label>(screen, "lbl_Item").Text = "09220001";
            Screens.Click(AdminProgram.Find<Control>(screen, "btn_Repair"));
            Assert.Equal("5", Scalar("SELECT ItemCost FROM items WHERE ItemId = '09220001'"));
            SelveLor.Classes.Database.SystemOptions.StoreOneOption("Item-Costs-Added-Factor", "N-1");
            try { Screens.Click(AdminProgram.Find<Control>(screen, "btn_Repair")); }
            finally { SelveLor.Classes.Database.SystemOptions.StoreOneOption("Item-Costs-Added-Factor", "Y-1"); }
            Assert.Equal("6", Scalar("SELECT ItemCost FROM items WHERE ItemId = '09220001'"));
            Assert.Equal(new[] { "09220001|6" }, Rows(screen, "رقم الصنف", "التكلفة"));
        }

        // Without the option "Y-", a last purchase holding the item on two lines (10 at 4, 30 at 8)
        // gives it their weighted average.
        [Fact]
        public void CostRepairAveragesTheLinesOfTheLastPurchase()
        {
            Item("09220002", "صنف السطرين", "0");
            CoreDatabase.Invoice("Buy", CoreDatabase.NewAccount("7", "مورد السطرين"), ("09220002", 10, 4), ("09220002", 30, 8));
            Control screen = AdminProgram.Open("ItemsCostRepair");
            AdminProgram.Find<Label>(screen, "lbl_Item").Text = "09220002";
            SelveLor.Classes.Database.SystemOptions.StoreOneOption("Item-Costs-Added-Factor", "N-1");
            try { Screens.Click(AdminProgram.Find<Control>(screen, "btn_Repair")); }
            finally { SelveLor.Classes.Database.SystemOptions.StoreOneOption("Item-Costs-Added-Factor", "Y-1"); }
            Assert.Equal("7", Scalar("SELECT ItemCost FROM items WHERE ItemId = '09220002'"));
        }

        // A customer's price list: the items priced in the list that his account sells at (2), not
        // those of list 1.
        [Fact]
        public void ClientPriceListShowsTheItemsOfTheCustomersList()
        {
            Item("09230001", "صنف القائمة 1", "0");
            Item("09230002", "صنف القائمة 2", "0");
            string customer = CoreDatabase.NewAccount("6", "زبون القائمة");
            using (var con = TestDb.Open(Name))
                TestDb.Exec(con, $"UPDATE accounts SET DefPrc = 2 WHERE AccountId = '{customer}';" +
                    "INSERT INTO itemsprices (PriceListId, ItemId, SellPrice, BuyPrice, ItemUnit) VALUES (2, '09230001', 11, 0, ''), (2, '09230002', 12, 0, ''), (1, '09230001', 10, 0, '');");
            Control screen = AdminProgram.Open("ClientPriceList");
            AdminProgram.Find<Label>(screen, "lbl_Account").Text = customer;
            Assert.Equal("2", AdminProgram.Find<Label>(screen, "lbl_PriceList").Text);
            Screens.Click(AdminProgram.Find<Control>(screen, "btn_Show"));
            Assert.Equal(new[] { "09230001|11", "09230002|12" }, Rows(screen, "رقم الصنف", "السعر").Where(r => r.StartsWith("0923")).ToArray());
        }

        // The sales of a produce-market item: two sale invoices (3 and 2 at 5), not its purchase.
        [Fact]
        public void HesbaInvoicesListTheItemsSales()
        {
            Item("09240001", "بندورة الحسبة", "0", "a_VegetableMarket");
            string farmer = CoreDatabase.NewAccount("7", "مزارع"), buyer = CoreDatabase.NewAccount("6", "تاجر");
            CoreDatabase.Invoice("Buy", farmer, ("09240001", 5, 4));
            CoreDatabase.Invoice("Sell", buyer, ("09240001", -3, 5));
            CoreDatabase.Invoice("Sell", buyer, ("09240001", -2, 5));
            Control screen = AdminProgram.Open("ItemsHesbaAccountsInvoice");
            AdminProgram.Find<Label>(screen, "lbl_Item").Text = "09240001";
            Assert.Equal(new[] { "تاجر|3|15", "تاجر|2|10" }, Rows(screen, "الحساب", "الكمية", "القيمة"));
            Assert.Equal("الكمية: 5    القيمة: 25", AdminProgram.Find<Label>(screen, "lbl_Total").Text);
        }

        // A shoe item's barcodes by colour and size are kept and read back as the invoices read a
        // scanned barcode; a barcode that another item holds is refused.
        [Fact]
        public void ShoeBarcodesAreKeptWithTheirColourAndSize()
        {
            Item("09250001", "حذاء الباركود", "0", "a_Shoes");
            Item("09250002", "حذاء آخر", "0", "a_Shoes");
            new ItemsShoesMap { Barcode = "925-OTHER", Color = 1, Size = 41, RefItemId = "09250002" }.insert();
            Control screen = AdminProgram.Open("ItemsShoesColorMap09250001");
            DataGridView rows = AdminProgram.Find<DataGridView>(screen, "dgv");
            rows.Rows.Add("925-RED-40", "3", "40");
            rows.Rows.Add("925-RED-42", "3", "42");
            Screens.Click(AdminProgram.Find<Control>(screen, "btn_Save"));
            Assert.Equal("925-RED-40 3 40|925-RED-42 3 42", Scalar("SELECT GROUP_CONCAT(CONCAT_WS(' ', Barcode, Color, Size) ORDER BY Barcode SEPARATOR '|') FROM itemsshoesmap WHERE RefItemId = '09250001'"));
            Assert.Equal(42, ItemsShoesMap.GetItemsMap("925-RED-42").Size);
            rows.Rows.Add("925-OTHER", "1", "41");
            Screens.Click(AdminProgram.Find<Control>(screen, "btn_Save"));
            Assert.Equal("09250002", Scalar("SELECT RefItemId FROM itemsshoesmap WHERE Barcode = '925-OTHER'"));
            Assert.Equal("2", Scalar("SELECT COUNT(*) FROM itemsshoesmap WHERE RefItemId = '09250001'"));
        }

        // The home search's "add item" goes down the tree from the root: a category chosen there opens the
        // item card under it with its next number (the root item 0 gives the categories' numbers).
        [Fact]
        public void HomeSearchAddsAnItemUnderAChosenCategory()
        {
            Types();
            Item("0926", "فئة البحث", "0", "c_cont");
            AdminProgram.Home.tabControl1.SelectedIndex = 0;
            Control home = AdminProgram.Home.tabControl1.TabPages[0].Controls[0];
            var search = AdminProgram.Find<TextBox>(home, "tbSearch");
            var list = AdminProgram.Find<ListView>(home, "listView1");
            typeof(SelveLor.Home.MainForm).GetMethod("MainForm_KeyDown", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(AdminProgram.Home, new object[] { null, new KeyEventArgs(Keys.S) });
            search.Text = "صنف البحث الجديد";
            var click = typeof(Control).GetMethod("OnMouseClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            foreach (string tag in new[] { "***IT0", "***IT0926" })
            {
                ListViewItem entry = list.Items.Cast<ListViewItem>().Single(it => it.Tag.ToString() == tag);
                list.SelectedItems.Clear();
                entry.Selected = true;
                click.Invoke(list, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0) });
            }
            AdminProgram.Pump(null, 300);
            Control card = AdminProgram.Screen;
            Assert.Equal("0926", AdminProgram.Find<Label>(card, "lblParentId").Text);
            Assert.Equal("09260001", AdminProgram.Find<TextBox>(card, "txt_ItemId").Text);
            AdminProgram.Home.TabClose(false);
        }


        // A new item's card opened from the tree under the category, its type chosen from the types.
        static Control NewCard(string category, string typeId, string typeName)
        {
            new ItemsTypes { ItemTypeId = typeId, ItemTypeString = typeName, OrderNum = 9, isActive = 'Y' }.insert();
            Control tree = AdminProgram.Open("ItemsTree");
            Tree(tree).SelectedNode = Tree(tree).Nodes.Find(category, true).Single();
            Screens.Click(AdminProgram.Find<Control>(tree, "btn_Add"));
            AdminProgram.Pump(null, 300);
            Control card = AdminProgram.Screen;
            AdminProgram.Find<ComboBox>(card, "cmb_ItemType").SelectedItem = typeName;
            return card;
        }

        // The saved item's card again (the tree's Edit), the card before it closed.
        static Control EditCard(string id)
        {
            AdminProgram.Home.TabClose(false);
            Menu(AdminProgram.Screen, id, "Edit");
            AdminProgram.Pump(null, 300);
            return AdminProgram.Screen;
        }

        // A category with its items (numbered in it from 0001) and the new card of an item of the type under it.
        static Control CardIn(string category, string name, string typeId, string typeName, params string[] items)
        {
            Types();
            Item(category, name, "0", "c_cont");
            for (int i = 0; i < items.Length; i++) Item(category + (i + 1).ToString("0000"), items[i], category);
            return NewCard(category, typeId, typeName);
        }

        // The card's tab closed, and the tree's that opened it.
        static void CloseCardAndTree()
        {
            AdminProgram.Home.TabClose(false);
            AdminProgram.Home.TabClose(false);
        }

        static System.Collections.Generic.List<T> Rows<T>(Control card, string panel) => AdminProgram.Find<Panel>(card, panel).Controls.OfType<T>().ToList();

        // The recipe of a made item (type a_ProdAuto): two materials entered in its card's production
        // tab are saved with it and shown when its card opens again; the production screen's materials
        // button then fills them for the quantity made.
        [Fact]
        public void ARecipeEnteredInTheItemCardFillsTheProductionsMaterials()
        {
            Control card = CardIn("0930", "فئة الإنتاج", "a_ProdAuto", "منتج", "دقيق الكعك", "سكر الكعك");
            var rows = Rows<ItemProductionControl>(card, "P111");
            Assert.Equal(4, rows.Count);
            rows[0].lbl_ItemId.Text = "09300001";
            rows[0].txt_Quantity.Text = "0.25";
            rows[1].lbl_ItemId.Text = "09300002";
            rows[1].txt_Quantity.Text = "2";
            string cake = AddCard(card, "كعك");
            Assert.Equal("09300001 0.25|09300002 2", Scalar($"SELECT GROUP_CONCAT(CONCAT(theItemId, ' ', Quantity) ORDER BY theItemId SEPARATOR '|') FROM itemsproduction WHERE RefItemId = '{cake}'"));

            rows = Rows<ItemProductionControl>(EditCard(cake), "P111");
            Assert.Equal(new[] { "دقيق الكعك 0.25", "سكر الكعك 2" }, rows.Take(2).Select(r => r.txt_ItemStr.Text + " " + r.getItemsProduction().Quantity));
            CloseCardAndTree();

            Control production = AdminProgram.Open("ItemsProduction");
            var products = Screens.Find<SelveLor.Items.ItemLines>(production, "Products");
            products.lbl_ItemId.Text = cake;
            products.txt_Quantity.Text = "4";
            Screens.Click(products.btn_Add);
            Screens.Find<Button>(production, "BtnCostsFill").PerformClick();
            Assert.Equal(new[] { "09300001 1", "09300002 8" }, Screens.Find<SelveLor.Items.ItemLines>(production, "Materials").Lines.Select(l => l.Key + " " + l.Value).OrderBy(l => l));
            AdminProgram.Home.TabClose(false);
        }

        // The items that a gathered item (type a_Gathering) holds, entered in its card's gathering tab
        // with their quantity and price, are saved with it (itemsgathering) and shown again; with the
        // option Items-Collecting an item of another type keeps them as its collecting (itemscollecting).
        [Fact]
        public void GatheredItemsAreSavedWithTheirQuantityAndPrice()
        {
            Control card = CardIn("0931", "فئة التجميع", "a_Gathering", "تجميع", "قلم", "دفتر");
            var rows = Rows<ItemGatheringControl>(card, "P8Gather");
            rows[0].lbl_ItemId.Text = "09310001";
            rows[0].txt_Quantity.Text = "3";
            rows[0].txt_Price.Text = "1.5";
            rows[1].lbl_ItemId.Text = "09310002";
            rows[1].txt_Quantity.Text = "1";
            rows[1].txt_Price.Text = "4";
            string bag = AddCard(card, "حقيبة مدرسية");
            Assert.Equal("09310001 3 1.5|09310002 1 4", Scalar($"SELECT GROUP_CONCAT(CONCAT_WS(' ', theItemId, Quantity, Price) ORDER BY theItemId SEPARATOR '|') FROM itemsgathering WHERE RefItemId = '{bag}'"));
            rows = Rows<ItemGatheringControl>(EditCard(bag), "P8Gather");
            Assert.Equal(new[] { "قلم 3", "دفتر 1" }, rows.Take(2).Select(r => r.txt_ItemStr.Text + " " + r.getItemsGathering().Quantity));
            CloseCardAndTree();

            SelveLor.Classes.Database.SystemOptions.StoreOneOption("Items-Collecting", "Y");
            try
            {
                card = NewCard("0931", "a_store", "مخزني");
                rows = Rows<ItemGatheringControl>(card, "P8Gather");
                rows[0].lbl_ItemId.Text = "09310002";
                rows[0].txt_Quantity.Text = "2";
                string pair = AddCard(card, "دفتران");
                Assert.Equal("09310002 2", Scalar($"SELECT CONCAT_WS(' ', theItemId, Quantity) FROM itemscollecting WHERE RefItemId = '{pair}'"));
                Assert.Equal("0", Scalar($"SELECT COUNT(*) FROM itemsgathering WHERE RefItemId = '{pair}'"));
                Assert.Equal("دفتر", Rows<ItemGatheringControl>(EditCard(pair), "P8Gather")[0].txt_ItemStr.Text);
                CloseCardAndTree();
            }
            finally { SelveLor.Classes.Database.SystemOptions.StoreOneOption("Items-Collecting", "N"); }
        }

        // The accessories of an item (type a_storeAccess), entered in its card's accessories tab, are
        // saved with it (itemsaccessory) and shown again; a row emptied there is taken off.
        [Fact]
        public void AccessoriesAreSavedAndTakenOff()
        {
            Control card = CardIn("0932", "فئة الملحقات", "a_storeAccess", "ملحقات", "شاحن", "سماعة");
            var rows = Rows<ItemAccessoryControl>(card, "P121");
            rows[0].lbl_ItemId.Text = "09320001";
            rows[1].lbl_ItemId.Text = "09320002";
            string phone = AddCard(card, "هاتف");
            Assert.Equal("09320001|09320002", Scalar($"SELECT GROUP_CONCAT(theItemId ORDER BY theItemId SEPARATOR '|') FROM itemsaccessory WHERE RefItemId = '{phone}'"));
            card = EditCard(phone);
            rows = Rows<ItemAccessoryControl>(card, "P121");
            Assert.Equal(new[] { "شاحن", "سماعة" }, rows.Take(2).Select(r => r.txt_ItemStr.Text));
            rows[0].txt_ItemStr.Text = "";
            Screens.Click(AdminProgram.Find<Control>(card, "btn_Save"));
            Assert.Equal("09320002", Scalar($"SELECT GROUP_CONCAT(theItemId) FROM itemsaccessory WHERE RefItemId = '{phone}'"));
            CloseCardAndTree();
        }

        // A shoe item (type a_Shoes): its parts with their quantities (itemshoes) and the costs of its
        // stages, which the card offers from the option Order-Shoes-Stages (itemshoesstages), are saved
        // with it; when its card opens again a stage takes the parts ticked in its parts' list, and with
        // Shoes-Multi-Barcode its barcodes by colour and size are saved (itemshoesnew).
        [Fact]
        public void ShoePartsStagesAndBarcodesAreSaved()
        {
            Control card = CardIn("0933", "فئة الأحذية", "a_Shoes", "أحذية", "نعل", "جلد");
            var parts = Rows<ItemShoesControl>(card, "P91");
            parts[0].Controls.Find("lbl_ItemId", true)[0].Text = "09330001";
            parts[0].Controls.Find("txt_quantity", true)[0].Text = "1";
            parts[1].Controls.Find("lbl_ItemId", true)[0].Text = "09330002";
            parts[1].Controls.Find("txt_quantity", true)[0].Text = "0.5";
            var stages = Rows<ItemShoesStagesControl>(card, "P101");
            Assert.Equal("تفصيل", stages[0].txt_Stage.Text);
            stages[0].txt_Cost.Text = "2.5";
            stages[4].txt_Stage.Text = "";
            string shoe = AddCard(card, "حذاء رياضي");
            Assert.Equal("09330001 1|09330002 0.5", Scalar($"SELECT GROUP_CONCAT(CONCAT_WS(' ', theItemId, Quantity) ORDER BY theItemId SEPARATOR '|') FROM itemshoes WHERE RefItemId = '{shoe}'"));
            Assert.Equal("تفصيل 2.5|ماكنجي 1|كندرجي 1|تلبيس 1", Scalar($"SELECT GROUP_CONCAT(CONCAT_WS(' ', StageName, Cost) ORDER BY ID SEPARATOR '|') FROM itemshoesstages WHERE RefItemId = '{shoe}'"));

            SelveLor.Global.Vars.Shoes_Muti_Barcode = true;
            try
            {
                card = EditCard(shoe);
                Assert.Equal(2, Rows<ItemShoesControl>(card, "P91").Count(r => r.Controls.Find("lbl_ItemId", true)[0].Text != ""));
                // The stages' tab chosen (a click on its label), then a stage's parts box.
                typeof(Control).GetMethod("OnMouseClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                    .Invoke(AdminProgram.Find<Panel>(card, "PTab").Controls.OfType<Label>().Single(l => l.Text == "تكلفة القطع"), new object[] { new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0) });
                AdminProgram.Pump(null, 200);
                var stage = Rows<ItemShoesStagesControl>(card, "P101")[1];
                Screens.Click(stage.txt_Items);
                Assert.Equal(new[] { "نعل", "جلد" }, stage.PartsMenu.Items.Cast<ToolStripItem>().Select(i => i.Text));
                stage.PartsMenu.Items[0].PerformClick();
                Assert.Equal("نعل", stage.txt_Items.Text);
                var barcode = Rows<ItemShoesNewControl>(card, "P131")[0];
                barcode.Controls.Find("txt_Barcode", true)[0].Text = "933-40";
                barcode.Controls.Find("txt_Size", true)[0].Text = "40";
                Screens.Click(AdminProgram.Find<Control>(card, "btn_Save"));
                Assert.Equal("09330001", Scalar($"SELECT MyItems FROM itemshoesstages WHERE RefItemId = '{shoe}' AND StageName = 'ماكنجي'"));
                Assert.Equal("4", Scalar($"SELECT COUNT(*) FROM itemshoesstages WHERE RefItemId = '{shoe}'"));
                Assert.Equal("933-40 40", Scalar($"SELECT CONCAT_WS(' ', Barcode, Size) FROM itemshoesnew WHERE RefItemId = '{shoe}'"));
                Assert.NotEqual("0", barcode.Controls.Find("lbl_id", true)[0].Text);
                CloseCardAndTree();
            }
            finally { SelveLor.Global.Vars.Shoes_Muti_Barcode = false; }
        }

        // With the costs kept by store (STN) and the opening balance editable, the card's opening-balance
        // tab lists the stores: an item's opening quantity and price in each store go into that store's
        // opening invoice (the first item's makes it, the next item's joins it) and show again.
        [Fact]
        public void OpeningQuantitiesAreSavedInEachStore()
        {
            Types();
            // The second store (as ItemStoresShowTheQuantityInEachStore names it), its opening balance's account 3001.
            using (var con = TestDb.Open(Name))
                TestDb.Exec(con, "INSERT IGNORE INTO stores (StoreId, StoreString, isActive) VALUES (2, 'المخزن الثاني', 'Y'); UPDATE stores SET FDefAccount = '3001' WHERE StoreId = 2;");
            var store = new Stores { StoreId = 2 };
            Item("0934", "فئة الأرصدة", "0", "c_cont");
            SelveLor.Global.Functions.ChangeSystemCost("STN");
            SelveLor.Classes.Database.SystemOptions.StoreOneOption("Edit-Initial-Quantity", "Y");
            try
            {
                string[] ids = new string[2];
                for (int n = 0; n < 2; n++)
                {
                    Control card = NewCard("0934", "a_store", "مخزني");
                    var rows = Rows<ItemStoresControl>(card, "P_Stores");
                    var main = rows.Single(r => r.getStores().StoreId == 1);
                    var branch = rows.Single(r => r.getStores().StoreId == store.StoreId);
                    main.txt_Quant.Text = n == 0 ? "5" : "0";
                    main.txt_Price.Text = "2";
                    branch.txt_Quant.Text = n == 0 ? "3" : "7";
                    branch.txt_Price.Text = "4";
                    ids[n] = AddCard(card, "رصيد " + n);
                    CloseCardAndTree();
                }
                Assert.Equal(5.0, InvoicesDet.FreeQuantityItem(ids[0], 1));
                Assert.Equal(3.0, InvoicesDet.FreeQuantityItem(ids[0], store.StoreId));
                Assert.Equal(7.0, InvoicesDet.FreeQuantityItem(ids[1], store.StoreId));
                Assert.Equal(0.0, InvoicesDet.FreeQuantityItem(ids[1], 1));
                Assert.Equal("1", Scalar($"SELECT COUNT(DISTINCT theInvoiceId) FROM invoicesdet WHERE StoreId = {store.StoreId} AND theItemId IN ('{ids[0]}', '{ids[1]}')"));
                Menu(AdminProgram.Open("ItemsTree"), ids[0], "Edit");
                AdminProgram.Pump(null, 300);
                Assert.Equal(new[] { "5", "3" }, Rows<ItemStoresControl>(AdminProgram.Screen, "P_Stores").Select(r => r.getStores().Quant.ToString()));
                CloseCardAndTree();
            }
            finally
            {
                SelveLor.Global.Functions.ChangeSystemCost("FIFO");
                SelveLor.Classes.Database.SystemOptions.StoreOneOption("Edit-Initial-Quantity", "N");
            }
        }
    
        // The production costs of a made item (its card's tab of accounts, the suppliers' tab of other
        // types) are saved with their note and price and shown again; the production adds them to its cost.
        [Fact]
        public void ProductionCostsAreSavedWithTheirNoteAndPrice()
        {
            Control card = CardIn("0935", "فئة التكاليف", "a_ProdAuto", "منتج");
            var cost = Rows<ItemAccsControl>(card, "P_ItemAccs")[0];
            cost.Controls.Find("lbl_AccId", true)[0].Text = "5001";
            cost.Controls.Find("txt_note", true)[0].Text = "كهرباء";
            cost.Controls.Find("txt_price", true)[0].Text = "3";
            string juice = AddCard(card, "عصير");
            Assert.Equal("5001 كهرباء 3", Scalar($"SELECT CONCAT_WS(' ', ItemAccountId, ItemNote, ItemPrice) FROM itemaccounts WHERE theItemId = '{juice}'"));
            Assert.Equal(3.0, ItemsProduction.getAdditionalCosts(juice, new System.Collections.Generic.List<ItemAccounts>()));
            cost = Rows<ItemAccsControl>(EditCard(juice), "P_ItemAccs")[0];
            Assert.Equal("5001", cost.getItemAccounts().ItemAccountId);
            CloseCardAndTree();
        }
    
        // With the option Item-Prop, an item's card lists the properties of its category: the value
        // typed for each is saved (itemspropvalue), shown again and changed in place.
        [Fact]
        public void PropertyValuesAreSavedAndChanged()
        {
            Types();
            Item("0936", "فئة الصفات", "0", "c_cont");
            new ItemsProp { theItemId = "0936", prop = "اللون" }.insert();
            SelveLor.Classes.Database.SystemOptions.StoreOneOption("Item-Prop", "Y");
            try
            {
                Control card = NewCard("0936", "a_store", "مخزني");
                Rows<ItemPropControl>(card, "P141")[0].Controls.Find("txt_Value", true)[0].Text = "أحمر";
                string shirt = AddCard(card, "قميص");
                Assert.Equal("اللون أحمر", Scalar($"SELECT CONCAT_WS(' ', p.prop, v.Value) FROM itemspropvalue AS v JOIN itemsprop AS p ON p.Id = v.Prop WHERE v.theItemId = '{shirt}'"));
                card = EditCard(shirt);
                TextBox value = (TextBox)Rows<ItemPropControl>(card, "P141")[0].Controls.Find("txt_Value", true)[0];
                Assert.Equal("أحمر", value.Text);
                value.Text = "أزرق";
                Screens.Click(AdminProgram.Find<Control>(card, "btn_Save"));
                Assert.Equal("أزرق", Scalar($"SELECT GROUP_CONCAT(Value) FROM itemspropvalue WHERE theItemId = '{shirt}'"));
                CloseCardAndTree();
            }
            finally { SelveLor.Classes.Database.SystemOptions.StoreOneOption("Item-Prop", "N"); }
        }

        // An item's units: one typed with a fraction on a machine whose numbers use a comma keeps
        // its fraction, and the units' barcode search finds the item by a part of its own barcode.
        [Fact]
        public void ItemUnitsKeepTheirFractionAndAreFoundByTheItemsBarcode()
        {
            Assert.True(new Items { ItemId = "09500001", ItemString = "زيت بالوحدات", ItemParent = "0", ItemType = "a_store", Barcode = "7788990", ItemDefStore = 1, isActive = 'Y' }.insert());
            var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
            try { new ItemUnitEquivalent { ItemUnit = "نصف كرتونة", Quantity = 2.5, theItemId = "09500001" }.insert(); }
            finally { System.Threading.Thread.CurrentThread.CurrentCulture = culture; }
            Assert.Equal("2.5", Scalar("SELECT Quantity + 0 FROM itemunitequivalent WHERE theItemId = '09500001'"));
            Assert.Contains("09500001", ItemUnitEquivalent.BarcodeSearcher("88990", 10, false).Rows.Cast<System.Data.DataRow>().Select(r => r[0].ToString()));
        }

        // The items search with quantities lists an item that is one of few matches.
        [Fact]
        public void QuantitySearchListsAFewMatches()
        {
            Item("09510001", "مسطرة الكميات", "0");
            Assert.Equal(new[] { "09510001" }, Items.itemsSearcher("مسطرة الكميات", 50, true).Rows.Cast<System.Data.DataRow>().Select(r => r[0].ToString()));
        }

        // An item's sizes are those of all its lines, also of the lines after one that has no size.
        [Fact]
        public void SizesOfAllLinesAreListedAfterALineWithoutASize()
        {
            Item("09520001", "حذاء المقاسات", "0");
            TestDb.Exec(Name, "INSERT INTO invoicesdet (theInvoiceId, theItemId, tSize) VALUES (9520, '09520001', NULL), (9520, '09520001', '40,41');");
            Assert.Equal(new[] { "40", "41" }, Items.getSizes("09520001"));
        }

        // The lists of the gathered and the collected items show each bundle once, by its number.
        [Fact]
        public void GatheredAndCollectedBundlesAreListed()
        {
            Item("09530001", "علبة أقلام", "0");
            Item("09530002", "قلم العلبة", "0");
            Assert.True(new ItemsGathering { theItemId = "09530002", Quantity = 12, RefItemId = "09530001" }.insert());
            Assert.True(new ItemsCollecting { theItemId = "09530002", Quantity = 6, RefItemId = "09530001" }.insert());
            Assert.Contains("09530001", ItemsGathering.AllItems().Rows.Cast<System.Data.DataRow>().Select(r => r[0].ToString()));
            Assert.Contains("09530001", ItemsCollecting.AllItems().Rows.Cast<System.Data.DataRow>().Select(r => r[0].ToString()));
        }
    }
}
