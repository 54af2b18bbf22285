using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SelveLor.Classes;
using SelveLor.Classes.Database;
using SelveLor.Global;
using SelveLor.Style;
using SelveLor.Welcome;
using GlobalVars = SelveLor.Welcome.Globals.GlobalVars;

namespace SelveLor.Items
{
    /// <summary>
    /// The items by category (the home tile ItemsTree), as the accounts tree shows the accounts: the
    /// tree of the items under the root 0 (Items.allItems: the user's ItemsRoot), the categories
    /// (c_cont) holding sub-categories and items; a search of the items (Items.itemsSearcher) beside it.
    /// A category's menu and the buttons open the item card (ItemsNew) for a new category or item under
    /// it, with the next free number (Items.IsFullTree); an item opens its card to edit it, is deleted
    /// (for good when no invoice or order names it, else marked deleted, then listed in ItemsDeleted) or
    /// moved to another category (PanelMove: it takes the next number there, and its rows follow it).
    /// </summary>
    public class ItemsTree : Form
    {
        public Panel PP = new Panel { Name = "PP", Tag = "ItemsTree", AccessibleDescription = "ItemsTree", Dock = DockStyle.Fill, RightToLeft = RightToLeft.Yes };
        readonly Panel P0 = new Panel { Name = "P0" }, P1 = new Panel { Name = "P1" }, P2 = new Panel { Name = "P2" };
        readonly Panel PanelMove = new Panel { Name = "PanelMove", Visible = false };
        readonly TreeView tree_Items = new TreeView { Name = "tree_Items", Dock = DockStyle.Fill, RightToLeftLayout = true, HideSelection = false };
        readonly DataGridView dgv_Items = new DataGridView { Name = "dgv_Items", Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false };
        readonly TextBox tbSearcher = new TextBox { Name = "tbSearcher" }, txt_MoveTo = new TextBox { Name = "txt_MoveTo" };
        public readonly Label lbl_MoveToId = new Label { Name = "lbl_MoveToId", Visible = false };
        readonly CustomButton btn_Add = new CustomButton { Name = "btn_Add", Icon = Properties.Resources.FunNew };
        readonly CustomButton btn_AddCat = new CustomButton { Name = "btn_AddCat", Icon = Properties.Resources.MyTree };
        readonly CustomButton btn_Types = new CustomButton { Name = "btn_Types", Icon = Properties.Resources.FunActive };
        readonly CustomButton btn_Back = new CustomButton { Name = "btn_Back", Icon = Properties.Resources.FunBack };
        readonly Button SAVECLK = new Button { Name = "SAVECLK", Size = new Size(0, 0) };
        /// <summary>The items marked to move (red), while moving.</summary>
        public readonly List<TreeNode> TreeNodes = new List<TreeNode>();
        bool moving = false;

        public ItemsTree()
        {
            PP.BackColor = ControlsStyle.getColor(0, 0);
            P0.Bounds = new Rectangle(460, 20, 410, 455);
            P1.Bounds = PanelMove.Bounds = new Rectangle(20, 20, 420, 60);
            P2.Bounds = new Rectangle(20, 90, 420, 385);
            foreach (Panel p in new[] { P0, P1, P2, PanelMove }) ControlsStyle.PanelBackground(p, 1, 4);
            P0.Controls.Add(tree_Items);
            P2.Controls.Add(dgv_Items);
            Label L01 = new Label { Text = Functions.getLangStr("searchWords", ""), Bounds = new Rectangle(300, 18, 110, 25), ForeColor = Color.White, Font = ControlsStyle.coconFont[3] };
            tbSearcher.Bounds = new Rectangle(10, 15, 280, 30);
            P1.Controls.AddRange(new Control[] { L01, tbSearcher });
            Label L02 = new Label { Text = Functions.getLangStr("Category", ""), Bounds = L01.Bounds, ForeColor = Color.White, Font = L01.Font };
            txt_MoveTo.Bounds = tbSearcher.Bounds;
            PanelMove.Controls.AddRange(new Control[] { L02, txt_MoveTo, lbl_MoveToId });
            tree_Items.Font = tbSearcher.Font = txt_MoveTo.Font = ControlsStyle.coconFont[4];
            ControlsStyle.FormatDgv(dgv_Items, true, false, false, true, 1, false, RightToLeft.Yes);
            btn_Add.labelText = Functions.getLangStr("Add", "");
            btn_AddCat.labelText = Functions.getLangStr("Category", "");
            btn_Types.labelText = Functions.getLangStr("Types", "");
            btn_Back.labelText = Functions.getLangStr("Back", "");
            PP.Controls.AddRange(new Control[] { P0, P1, P2, PanelMove, btn_Add, btn_AddCat, btn_Types, btn_Back, SAVECLK });
            ControlsStyle.ArrangeButtons(870, 488, 20, btn_Add, btn_AddCat, btn_Types, btn_Back);
            // The categories (and the root) that the marked items can go to.
            new A_Searcher(PanelMove, PP, txt_MoveTo, lbl_MoveToId, lbl_MoveToId, btn_Add, "ItemParent");

            btn_Add.Click += (s, e) => { if (moving) MoveItems(); else OpenNew(SelectedCategory(), false); };
            btn_AddCat.Click += (s, e) => OpenNew(SelectedCategory(), true);
            btn_Types.Click += (s, e) => StartForm.myHome.TabMethod("new", Vars.ITQAN2024 ? "TableItemsTypes24" : "TableItemsTypes", Functions.getLangStr("Types", ""));
            btn_Back.Click += (s, e) => { if (moving) EndMove(); else StartForm.myHome.TabClose(false); };
            tbSearcher.TextChanged += (s, e) => Search();
            tree_Items.NodeMouseClick += tree_Items_NodeMouseClick;
            tree_Items.NodeMouseDoubleClick += (s, e) => { if (!moving && !IsCategory(e.Node)) OpenEdit(e.Node.Name); };
            dgv_Items.CellDoubleClick += (s, e) => { if (e.RowIndex >= 0) OpenEdit(dgv_Items.Rows[e.RowIndex].Cells[0].Value.ToString()); };
            // F5 (the main window's key) reloads the tree.
            SAVECLK.Click += (s, e) => { if (SAVECLK.Tag?.ToString() == Keys.F5.ToString()) FillTree(); };
            // The tree is read again each time its tab shows, so the cards' saves are in it.
            PP.VisibleChanged += (s, e) => { if (PP.Visible && !moving) FillTree(); };
            FillTree();
            Search();
        }

        /// <summary>
        /// Builds the tree from the lines of Items.allItems ("parent id name type"): each item under its
        /// parent, under the root when its parent is not listed.
        /// </summary>
        void FillTree()
        {
            string selected = tree_Items.SelectedNode?.Name;
            tree_Items.Nodes.Clear();
            var nodes = new Dictionary<string, TreeNode>();
            var parents = new List<KeyValuePair<TreeNode, string>>();
            foreach (string line in Classes.Items.allItems().Result ?? new List<string>())
            {
                int a = line.IndexOf(' '), b = line.IndexOf(' ', a + 1), c = line.LastIndexOf(' ');
                if (b < 0 || c < b) continue;
                string id = line.Substring(a + 1, b - a - 1);
                TreeNode node = new TreeNode(id + " " + line.Substring(b + 1, c - b - 1).Trim()) { Name = id, Tag = line.Substring(c + 1) };
                nodes[id] = node;
                parents.Add(new KeyValuePair<TreeNode, string>(node, line.Substring(0, a)));
            }
            if (!nodes.ContainsKey("0"))
                nodes["0"] = new TreeNode("0 " + Functions.getLangStr("Items", "")) { Name = "0", Tag = "" };
            tree_Items.Nodes.Add(nodes["0"]);
            foreach (var p in parents.Where(p => p.Key.Name != "0"))
                (nodes.TryGetValue(p.Value, out TreeNode parent) && parent != p.Key ? parent : nodes["0"]).Nodes.Add(p.Key);
            nodes["0"].Expand();
            if (selected != null && nodes.TryGetValue(selected, out TreeNode again))
            {
                again.EnsureVisible();
                tree_Items.SelectedNode = again;
            }
        }

        void Search()
        {
            dgv_Items.DataSource = Classes.Items.itemsSearcher(tbSearcher.Text, 50, false, false, "Y");
        }

        /// <summary>The root, a category or an aluminium item (a_al) holds other items.</summary>
        static bool IsCategory(TreeNode node)
        {
            string type = node.Tag as string ?? "";
            return node.Name == "0" || type == "c_cont" || type == "a_al";
        }

        /// <summary>The chosen category, the chosen item's category, or the root.</summary>
        string SelectedCategory()
        {
            TreeNode node = tree_Items.SelectedNode;
            while (node != null && !IsCategory(node)) node = node.Parent;
            return node?.Name ?? "0";
        }

        void tree_Items_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            tree_Items.SelectedNode = e.Node;
            if (moving)
            {
                if (e.Button == MouseButtons.Left) Mark(e.Node);
                return;
            }
            if (e.Button != MouseButtons.Right) return;
            ContextMenuStrip cs = new ContextMenuStrip { Font = ControlsStyle.coconFont[3] };
            string id = e.Node.Name;
            if (IsCategory(e.Node) && !Vars.DisplayApp)
            {
                cs.Items.Add(Functions.getLangStr("AddItem", ""), null, (s, a) => OpenNew(id, false));
                cs.Items.Add(Functions.getLangStr("AddCategoryItems", ""), null, (s, a) => OpenNew(id, true));
            }
            if (id != "0")
            {
                cs.Items.Add(Functions.getLangStr("Edit", ""), null, (s, a) => OpenEdit(id));
                if (e.Node.Nodes.Count == 0 && !Vars.DisplayApp)
                {
                    cs.Items.Add(Functions.getLangStr("Delete", ""), null, (s, a) => Delete(e.Node));
                    cs.Items.Add(Functions.getLangStr("Move", ""), null, (s, a) => StartMove(e.Node));
                }
            }
            // The tree holds the menu while it shows (a test clicks its items there).
            tree_Items.ContextMenuStrip = cs;
            cs.Closed += (s, a) => tree_Items.ContextMenuStrip = null;
            cs.Show(tree_Items, e.Location);
        }

        /// <summary>The card of a new item, or a new category (category), under parentId with its next number.</summary>
        void OpenNew(string parentId, bool category)
        {
            if (Vars.DisplayApp) return;
            string newId;
            if (Classes.Items.IsFullTree(parentId, out newId) || newId == "")
            {
                ControlsStyle.StatusBarStyle(PP, "لا يمكن اضافة اصناف اضافية في هذه الفئة لانها ممتلئة", true, 20, 850, 60, 488, 2000);
                return;
            }
            GlobalVars.parameter1 = category ? 1 : 0;
            GlobalVars.parameter2 = parentId;
            GlobalVars.idParameter = newId;
            GlobalVars.newItemType = category ? "c_cont" : "";
            StartForm.myHome.TabMethod("new", "ItemsNew", Functions.getLangStr(category ? "AddCategoryItems" : "AddItem", ""));
        }

        void OpenEdit(string itemId)
        {
            if (!GlobalVars.PrivilegesTable["Edit-Item"].ToString().Equals("T"))
            {
                ControlsStyle.StatusBarStyle(PP, "ليس لديك صلاحية تعديل الأصناف", true, 20, 850, 60, 488, 2000);
                return;
            }
            GlobalVars.parameter1 = 0;
            GlobalVars.parameter2 = Classes.Items.retreiveItemParent(itemId);
            GlobalVars.idParameter = itemId;
            GlobalVars.newItemType = "";
            StartForm.myHome.TabMethod("new", "ItemsEdit", Classes.Items.retreiveItemString(itemId));
        }

        /// <summary>
        /// Deletes an item or an empty category: for good when no invoice or order line names it,
        /// otherwise marked deleted (Items.Temporarydelete) so that its documents keep it.
        /// </summary>
        void Delete(TreeNode node)
        {
            string id = node.Name;
            if (Classes.Items.hasChildren(id))
            {
                ScreenMessages.GetPanel(Functions.getLangStr("Error", ""), Functions.getLangStr("ErrorDelete", "") + " " + Functions.getLangStr("ContainsData", ""), true, false);
                return;
            }
            if (!ScreenMessages.GetPanel(Functions.getLangStr("ConfirmDeletion", ""), Functions.getLangStr("DoYouReallyWantToDelete", ""), true, true))
                return;
            if (Classes.Items.IsItemCanEdit(id)) Classes.Items.Permenantdelete(id);
            else Classes.Items.Temporarydelete(id);
            node.Remove();
            Search();
        }

        void StartMove(TreeNode node)
        {
            moving = true;
            P1.Visible = btn_AddCat.Visible = btn_Types.Visible = false;
            PanelMove.Visible = true;
            btn_Add.Icon = Properties.Resources.FunSave;
            btn_Add.labelText = "تأكيد";
            btn_Back.labelText = "إلغاء";
            Mark(node);
            txt_MoveTo.Focus();
        }

        /// <summary>Marks an item to move, or takes its mark off; a category's click marks its items.</summary>
        void Mark(TreeNode node)
        {
            if (IsCategory(node))
            {
                foreach (TreeNode child in node.Nodes) if (child.Nodes.Count == 0) Mark(child);
                return;
            }
            bool marked = TreeNodes.Remove(node);
            if (!marked) TreeNodes.Add(node);
            node.BackColor = marked ? Color.White : Color.Red;
            node.ForeColor = marked ? Color.Black : Color.White;
        }

        void EndMove()
        {
            moving = false;
            foreach (TreeNode node in TreeNodes) { node.BackColor = Color.White; node.ForeColor = Color.Black; }
            TreeNodes.Clear();
            txt_MoveTo.Text = "";
            PanelMove.Visible = false;
            P1.Visible = btn_AddCat.Visible = btn_Types.Visible = true;
            btn_Add.Icon = Properties.Resources.FunNew;
            btn_Add.labelText = Functions.getLangStr("Add", "");
            btn_Back.labelText = Functions.getLangStr("Back", "");
        }

        /// <summary>
        /// Moves the marked items under the chosen category: each takes the category's next number, and
        /// the rows that name it (invoices, orders, costs, prices, last prices, serials, units,
        /// resources) name its new number.
        /// </summary>
        void MoveItems()
        {
            string parentId = lbl_MoveToId.Text.Trim();
            if (parentId == "" || !IsCategory(tree_Items.Nodes.Find(parentId, true).FirstOrDefault() ?? new TreeNode()))
            {
                ControlsStyle.StatusBarStyle(PP, "اختر الفئة", true, 20, 850, 60, 488, 2000);
                return;
            }
            foreach (TreeNode node in TreeNodes.Where(n => n.Parent?.Name != parentId).ToList())
            {
                string newId;
                if (Classes.Items.IsFullTree(parentId, out newId))
                {
                    ControlsStyle.StatusBarStyle(PP, "لا يمكن اضافة اصناف اضافية في هذه الفئة لانها ممتلئة", true, 20, 850, 60, 488, 2000);
                    break;
                }
                string oldId = node.Name;
                MySQLClass.cmd1.CommandText = "UPDATE items SET ItemId = @newId, ItemParent = @parentId WHERE ItemId = @oldId;";
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.AddWithValue("@newId", newId);
                MySQLClass.cmd1.Parameters.AddWithValue("@parentId", parentId);
                MySQLClass.cmd1.Parameters.AddWithValue("@oldId", oldId);
                MySQLClass.cmd1.ExecuteNonQuery();
                InvoicesDet.UpdateItemId(oldId, newId);
                OrdersDet.UpdateItemId(oldId, newId);
                CostsDet.UpdateItemId(oldId, newId);
                ItemsPrices.UpdateItemId(oldId, newId);
                ItemsLastPrices.UpdateItemId(oldId, newId);
                ItemSerial.UpdateItemId(oldId, newId);
                ItemUnitEquivalent.UpdateItemId(oldId, newId);
                Classes.Resources.UpdateItemId(oldId, newId);
            }
            EndMove();
            FillTree();
            Search();
        }
    }
}
