/*
 * Shows the sub-item records as a tree and lets the user edit them. Groups (SType 0) hold leaf
 * items (SType 1), and every node is keyed by the record Id, which is also used for search. The
 * constructor builds the tree from fresh database lists. Right-click menus add, rename, delete or
 * report on nodes. Editing a group hides the tree and loads the group's leaves into a
 * VerticalScroller; saving writes those rows back and rebuilds that group's child nodes. The
 * scroller is only created on the first paint, so any edit requested before then waits for
 * PP_Paint. Every write is followed by refreshData, so the cached word dictionary stays current
 * for node captions.
 */
using SelveLor.Classes;
using SelveLor.Global;
using SelveLor.Properties;
using SelveLor.Style;
using SelveLor.Welcome;
using SelveLor.Welcome.Globals;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Linq;
using System.Drawing;




namespace SelveLor.Itqan2024.SubItem
{
    public partial class SubItemTree : Form, IMessageFilter
    {


        #region Defs
        /// <summary>
        /// Used by PreFilterMessage to find the native window under the mouse pointer.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern IntPtr WindowFromPoint(Point pt);

        /// <summary>
        /// Used by PreFilterMessage to pass the wheel message on to that window.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wp, IntPtr lp);
        #endregion

        #region Definations ____________________________
        /// <summary>
        /// Holds the leaf-row editor for the group being edited. It stays null until the first
        /// PP_Paint, and FillData and btn_Save_Click both depend on it.
        /// </summary>
        VerticalScroller VScroll;
        /// <summary>
        /// The node the current menu action or edit works on. It is set by the menu handlers and
        /// EditNode, and btn_Save_Click and the language dialogs read it later.
        /// </summary>
        TreeNode selectedNode;
        /// <summary>
        /// Gets used up by FindChilds, which removes each parent's children once they are placed.
        /// It must be reloaded by refreshData before the tree is rebuilt again.
        /// </summary>
        List<Classes.SubItem> listSubItem = null;
        /// <summary>
        /// Maps a record Id to the caption word shown after the Id in node text.
        /// </summary>
        Dictionary<string, string> DicWords = null;
        /// <summary>
        /// True until the first PP_Paint has sized PALL and created VScroll.
        /// </summary>
        bool FTime = true;
        #endregion

        #region Initialize ____________________________
        /// <summary>
        /// ParentId names a node to open for editing. An empty or blank value leaves the plain tree
        /// showing.
        /// </summary>
        public SubItemTree(string ParentId)
        {
            InitializeComponent();
            PP.BackColor = ControlsStyle.getColor(0, 0);
            ControlsStyle.PanelBackground(P1, 1, 4);
            ControlsStyle.PanelBackground(P2, 1, 4);
            ControlsStyle.PanelBackground(panel1, 1, 4);
            ControlsStyle.PanelBackground(P_Tree, 1, 4);
            ControlsStyle.PanelBackground(PALL, 1, 4);
            // These paths are relative to the process working directory, not to the executable.
            Scroll_U.Image = Image.FromFile("SystemFiles/V-Imgs/arrow_u.png");
            Scroll_D.Image = Image.FromFile("SystemFiles/V-Imgs/arrow_d.png");

            ControlsStyle.HeaderLabelStyle(LLL, P_Tree);
            P_Tree.BringToFront();
            LLL.BringToFront();

            // The tree must exist before the Find call below can select a node in it.
            addtoTree();
            ControlsStyle.ArrangeButtonsNew(PP, P_Tree.Right, P_Tree.Bottom + 10, 20, true, btn_Back);
            // Nodes.Find matches on Name, which holds the record Id. Selecting the node here does
            // not open the editor yet; PP_Paint calls EditNode once VScroll exists.
            if (!string.IsNullOrWhiteSpace(ParentId)) treeView1.SelectedNode = treeView1.Nodes.Find(ParentId, true)[0];
        }

        #endregion

        #region Methods_________________________________
        /// <summary>
        /// Reloads both caches from the database. Every write path calls this afterwards, because
        /// FindChilds empties listSubItem and DicWords would otherwise show old captions.
        /// </summary>
        private void refreshData()
        {
            listSubItem = Classes.SubItem.AllSubItem();
            DicWords = Classes.SubItemWords.AllSubItemDic("");
        }

        /// <summary>
        /// Builds a synthetic root with Id "0" and SType 0, so top-level groups (ParentId "0") hang
        /// under it. The root is never written to the database. ShowMenu and EditNode single it out
        /// by having Name "0" or no parent.
        /// </summary>
        private void addtoTree()
        {
            refreshData();
            Classes.SubItem sitem = new Classes.SubItem();
            sitem.Id = "0";
            sitem.SType = 0;

            TreeNode node = new TreeNode();
            node.Tag = sitem;
            node.Name = sitem.Id;
            node.Text = sitem.Id + " " + Functions.getLangStr("ProfilTree", "");

            treeView1.Nodes.Add(node);

            // Starts the recursive fill from the root's Id.
            FindChilds(node, sitem.Id.ToString());
            node.Expand();
        }

        /// <summary>
        /// Adds every record whose ParentId equals parentid as a child node. It only recurses into
        /// groups (SType 0), so leaves never get children. For example, with records 1 (parent 0,
        /// group) and 5 (parent 1, leaf), node 0 gets child 1, and node 1 gets child 5.
        /// </summary>
        private void FindChilds(TreeNode parentnode, string parentid)
        {
            List<Classes.SubItem> childs = listSubItem.FindAll(it => it.ParentId == parentid);
            childs.ForEach(it =>
            {
                TreeNode nodetest = new TreeNode();
                nodetest.Tag = it;
                nodetest.Name = it.Id;
                // Records with no word in DicWords still get a node, with a placeholder caption.
                nodetest.Text = it.Id + " " + (DicWords.ContainsKey(it.Id) ? DicWords[it.Id] : "Rename HH");
                if (!DicWords.ContainsKey(it.Id)) MessageBox.Show(it.Id);
                parentnode.Nodes.Add(nodetest);
                if (it.SType == 0) FindChilds(nodetest, it.Id.ToString());
            });
            // Drops the children just placed, so later lookups scan a smaller list.
            listSubItem.RemoveAll(it => it.ParentId == parentid);
        }
        #endregion

        #region Events _______________________________
        /// <summary>
        /// Does two jobs depending on the view. From the edit view (tree hidden) it restores the
        /// tree view and its buttons; from the tree view it closes the whole tab.
        /// </summary>
        private void Btn_Back_Click(object sender, EventArgs e)
        {
            if (!P_Tree.Visible)
            {
                P_Tree.Visible = true;
                btn_Save.Visible = false;
                panel1.Visible = true;
                ControlsStyle.ArrangeButtonsNew(PP, P_Tree.Right, P_Tree.Bottom + 10, 20, true, btn_Back);
                ControlsStyle.HeaderLabelStyle(LLL, P_Tree);

            }
            else StartForm.myHome.TabClose(false, null);
        }
        /// <summary>
        /// Runs its body only once, on the first paint, when PALL has its final laid-out height.
        /// </summary>
        private void PP_Paint(object sender, PaintEventArgs e)
        {
            if (FTime)
            {
                // Rounds PALL down to a whole number of 37-pixel rows. For example, a height of
                // 347 gives 9 rows, and the height is trimmed to 333.
                int lng = PALL.Height / 37;
                PALL.Height = lng * 37;
                VScroll = new VerticalScroller(PALL, Scroll_U, Scroll_D, "SubItem", lng + 5, this, true, LineLabel);
                // Opens the node preselected by the constructor now that VScroll exists.
                if (treeView1.SelectedNode != null) EditNode();

                FTime = false;
            }
        }

        /// <summary>
        /// Switches to the edit view, moving P1 up to the top. It then refills the scroller with
        /// the sub items of the group whose Id is passed in.
        /// </summary>
        private void FillData(string Id)
        {
            panel1.Visible = false;
            P2.Visible = true;
            P1.Top = 20;
            ControlsStyle.HeaderLabelStyle(LLL, P1);
            VScroll.Clear();
            VScroll.LoadData(Classes.SubItem.AllSubItem(Id), null);
        }

        /// <summary>
        /// When this filter is installed, it sends a mouse-wheel message to the window under the
        /// pointer instead of the one with focus. Returning true stops normal dispatch of that
        /// message; returning false lets any other message through unchanged.
        /// </summary>
        public bool PreFilterMessage(ref Message m)
        {
            if (m.Msg == 0x20a)
            {
                // WM_MOUSEWHEEL, find the control at screen position m.LParam
                Point pos = new Point(unchecked((short)(m.LParam.ToInt64() & 0xffff)), unchecked((short)((m.LParam.ToInt64() >> 16) & 0xffff)));
                // LParam packs screen X in its low 16 bits and Y in its high 16 bits. These are
                // cast to short so negative coordinates on other monitors stay negative; for
                // example, 0x00C80064 gives (100, 200).
                IntPtr hWnd = WindowFromPoint(pos);
                // Only forwards to a different window that belongs to a WinForms control in this
                // process. This avoids re-sending to the same target and looping.
                if (hWnd != IntPtr.Zero && hWnd != m.HWnd && Control.FromHandle(hWnd) != null)
                {
                    SendMessage(hWnd, m.Msg, m.WParam, m.LParam);
                    return true;
                }
            }
            return false;
        }
        #endregion


        #region SaveButton ________________________________
        /// <summary>
        /// Writes every scroller row back as a leaf of the group named in lbl_ItemId, then replaces
        /// that group's child nodes with the saved rows. Any exception goes to the status bar.
        /// </summary>
        private void btn_Save_Click(object sender, EventArgs e)
        {

            // lbl_ItemId is filled only by EditNode, so it is empty until a group has been opened.
            if (string.IsNullOrWhiteSpace(lbl_ItemId.Text))
            {
                txt_ItemString.Focus();
                ControlsStyle.StatusBarStyle(PP, "أدخل اسم الصنف", true, P_Tree.Left,
                     P_Tree.Width, 60, btn_Back.Top, 2000);
            }
            else
            {
                try
                {
                    Classes.SubItem itsparent = null;
                    if (selectedNode.Tag != null) itsparent = (Classes.SubItem)selectedNode.Tag;
                    if (itsparent != null && itsparent.SType != 0) itsparent = (Classes.SubItem)selectedNode.Parent.Tag;
                    TreeNode parentnod = null;
                    try
                    {
                        // The group node is found by Name, which is its Id.
                        parentnod = treeView1.Nodes.Find(lbl_ItemId.Text, true)[0];
                    }
                    catch { }
                    // The old children are cleared first, because the loop below adds one fresh
                    // node for each saved row.
                    parentnod.Nodes.Clear();
                    QCControl ctl = null;
                    // rscindex bounds the scroller rows that are used. Rows returning null words
                    // or a null item are skipped, and so are left out of the tree.
                    for (int i = 0; i < VScroll.rscindex; i++)
                    {
                        ctl = (QCControl)VScroll.MyControl[i];
                        List<Classes.SubItemWords> lsitemword = ctl.GetSubItemWords();
                        if (lsitemword == null) continue;

                        Classes.SubItem sitemchild = ctl.GetSubItem();
                        if (sitemchild == null) continue;
                        sitemchild.ParentId = lbl_ItemId.Text;
                        sitemchild.SType = 1;
                        // An empty Id means a new row, which is inserted; any other Id is updated.
                        // The Id read after this call is the one used for the words and the node
                        // name.
                        if (sitemchild.Id == "") sitemchild.insert();
                        else sitemchild.update();

                        // All old words for the Id are deleted before the row's words are written,
                        // so languages dropped in the row do not survive.
                        Classes.SubItemWords.deleteById(sitemchild.Id);
                        lsitemword.ForEach(it => { it.theId = sitemchild.Id; it.REPLACE(); });
                        TreeNode node = new TreeNode();
                        node.Tag = sitemchild;
                        node.Name = sitemchild.Id;
                        // The caption uses the word at index languageID - 1. For example,
                        // languageID 2 takes the second word in the row's list.
                        node.Text = sitemchild.Id + " " + lsitemword[(int)GlobalVars.languageID - 1].WordString;
                        parentnod.Nodes.Add(node);
                    }
                    parentnod.Expand();
                    // Reloads the caches so later captions and edits see the saved words.
                    refreshData();
                    ControlsStyle.StatusBarStyle(PP, "تم الحفظ بنجاح", false, P_Tree.Left,
                                     P_Tree.Width, 60, btn_Back.Top, 2000);
                }
                catch (Exception ex)
                {
                    ControlsStyle.StatusBarStyle(PP, ex.Message, true, P_Tree.Left,
                                     P_Tree.Width, 60, btn_Back.Top, 2000);
                }
            }
        }
        #endregion

        #region TreeClick____________________________________________
        /// <summary>
        /// Right-click first selects the node, because ShowMenu builds its items from SelectedNode.
        /// </summary>
        private void treeView1_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                treeView1.SelectedNode = e.Node;
                ContextMenuStrip cms = ShowMenu();

                cms.Show(treeView1, e.Location);
            }
        }

        /// <summary>
        /// A double-click opens the group for editing. EditNode climbs from a leaf to its group and
        /// ignores the root.
        /// </summary>
        private void treeView1_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            treeView1.SelectedNode = e.Node;
            EditNode();
        }


        /// <summary>
        /// Chooses the items by node kind. The root (Name "0") only offers a new group. Other nodes
        /// can have their properties and name edited. Leaves can also be deleted or opened in a
        /// dialog, while groups offer the profiles report instead.
        /// </summary>
        private ContextMenuStrip ShowMenu()
        {
            ContextMenuStrip cm = new ContextMenuStrip();
            cm.Font = ControlsStyle.coconFont[3];
            Classes.SubItem it = (Classes.SubItem)treeView1.SelectedNode.Tag;
            if (treeView1.SelectedNode.Name == "0")

            {
                cm.Items.Add("اضافة مجموعة جديدة");
                cm.Items[cm.Items.Count - 1].Click += new EventHandler(NewSubItem_Click);
            }
            else
            {
                cm.Items.Add("تعديل الخصائص");
                cm.Items[cm.Items.Count - 1].Click += new EventHandler(EditSubItem_Click);
                cm.Items.Add("تعديل الاسم");
                cm.Items[cm.Items.Count - 1].Click += new EventHandler(EditSubItemLang_Click);
                if (it.SType != 0)
                {
                    cm.Items.Add("حذف");
                    cm.Items[cm.Items.Count - 1].Click += new EventHandler(DeleteSubItem_Click);
                    cm.Items.Add("فتح في نافذة");
                    cm.Items[cm.Items.Count - 1].Click += new EventHandler(OpenInDialog_Click);
                }

                else
                {
                    cm.Items.Add("تقرير البروفيلات");
                    cm.Items[cm.Items.Count - 1].Click += new EventHandler(ProfilQuantityReport);
                }
            }

            return cm;
        }

        /// <summary>
        /// Shows the selected leaf in a modal dialog and disposes it when closed.
        /// </summary>
        private void OpenInDialog_Click(object sender, EventArgs e)
        {
            selectedNode = treeView1.SelectedNode;
            using (SubItemDialog dgItem = new SubItemDialog(selectedNode))
            {
                dgItem.ShowDialog();
            }
        }

        /// <summary>
        /// Opens a report tab whose key holds the group's Id.
        /// </summary>
        private void ProfilQuantityReport(object sender, EventArgs e)
        {
            selectedNode = treeView1.SelectedNode;
            StartForm.myHome.TabMethod("new", "ProfilReport" + selectedNode.Name, "تقرير البروفيلات");

        }

        /// <summary>
        /// Deletes a leaf after confirmation, but refuses if its Id appears in order or invoice
        /// profile lines. It removes the words for the three languages, the record and its custom
        /// row, and then the node. Exceptions are swallowed, so a failure partway shows nothing.
        /// </summary>
        private async void DeleteSubItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (ScreenMessages.GetPanel("", "هل تود الحذف فعلاً؟", true, true, true, "موافق", "إلغاء",false,null,null,null,6,7,396))
                {
                    // The Id is read before the awaits, in case the selection changes while they
                    // run.
                    string SubItemId = treeView1.SelectedNode.Name;
                    if (await Classes.OrdersDetProfiles.isExist(SubItemId))
                    {
                        ControlsStyle.StatusBarStyle(PP, "لا يمكن حذف البروفيل، مستخدم", true, P_Tree.Left,
                         P_Tree.Width, 60, btn_Back.Top, 2000);
                        return;
                    }

                    if (await Classes.InvoicesDetProfiles.isExist(SubItemId))
                    {
                        ControlsStyle.StatusBarStyle(PP, "لا يمكن حذف البروفيل، مستخدم", true, P_Tree.Left,
                         P_Tree.Width, 60, btn_Back.Top, 2000);
                        return;
                    }


                    var listLang = new List<string>() { "ar", "en", "he" };
                    for (int i = 0; i < listLang.Count; i++)
                    {
                        Classes.SubItemWords.delete(SubItemId, listLang[i]);
                    }

                    Classes.SubItem.delete(SubItemId);
                    Classes.SubItemCustom.delete(SubItemId);
                    treeView1.Nodes.Remove(treeView1.SelectedNode);


                    BeautifulDialog.Show("رسالة", "تم الحذف", DialogType.Success);
                }
            }
            catch { }
        }

        #endregion

        #region Options __________________________
        /// <summary>
        /// Sets selectedNode before AddNewLang, which creates the new group under it.
        /// </summary>
        private void NewSubItem_Click(object sender, EventArgs e)
        {
            selectedNode = treeView1.SelectedNode;
            AddNewLang();
        }

        /// <summary>
        /// Sets selectedNode before EditLang, which renames it.
        /// </summary>
        private void EditSubItemLang_Click(object sender, EventArgs e)
        {
            selectedNode = treeView1.SelectedNode;
            EditLang();
        }

        /// <summary>
        /// Edits a node's words in the three languages. The dialog returns two SEP-joined strings:
        /// boxes[0] holds the words and boxes[1] holds the matching language display names. Each
        /// display name is mapped back to its code through the parallel lists. The save is refused
        /// if the current language's word is blank.
        /// </summary>
        private void EditLang()
        {
            List<string> listlangs = new List<string>() { "العربية", "English", "עִברִית" };
            List<string> listabbs = new List<string>() { "ar", "en", "he" };
            List<string> listWords = new List<string>();
            // A language with no stored word adds null, which the dialog gets as that language's
            // initial value.
            listabbs.ForEach(abb => listWords.Add(Classes.SubItemWords.retreiveSubItem(selectedNode.Name, abb)?.WordString));
            string[] boxes = ListTextBoxes.Show(listWords, listlangs, "", true, false, GlobalVars.SEP.ToString());
            string[] listViewWords = boxes[0].Split(GlobalVars.SEP);
            string[] listViewLanguage = boxes[1].Split(GlobalVars.SEP);
            if (string.IsNullOrWhiteSpace(listViewWords[GlobalVars.languageID - 1]))
            {
                ControlsStyle.StatusBarStyle(PP, "Defualt Language Empty", true, P_Tree.Left,
                   P_Tree.Width, 60, btn_Back.Top, 2000);
                return;
            }
            string theSubItemId = selectedNode.Name;
            // All words for the Id are cleared, then rewritten one by one below.
            Classes.SubItemWords.deleteById(theSubItemId);
            for (int i = 0; i < listViewWords.Length; i++)
            {
                Classes.SubItemWords sitemword = new Classes.SubItemWords();
                sitemword.WordString = listViewWords[i];
                // For example, the display name "English" is at index 1 in listlangs, so it maps
                // to "en".
                sitemword.LangId = listabbs[listlangs.IndexOf(listViewLanguage[i])];
                sitemword.theId = theSubItemId;
                sitemword.REPLACE();
            }
            selectedNode.Text = selectedNode.Name + " " + listViewWords[GlobalVars.languageID - 1];
            refreshData();
        }



        /// <summary>
        /// Creates a new group under selectedNode, starting from empty words. The words are stored
        /// by position, so the first box is saved as "ar", the second as "en" and the third as
        /// "he". The save is refused if the current language's word is blank.
        /// </summary>
        private void AddNewLang()
        {
            List<string> listlangs = new List<string>() { "العربية", "English", "עִברִית" };
            List<string> listabbs = new List<string>() { "ar", "en", "he" };
            List<string> listWords = new List<string>();
            listlangs.ForEach(it => listWords.Add(""));
            string[] boxes = ListTextBoxes.Show(listWords, listlangs, "", true, false, GlobalVars.SEP.ToString());
            string[] listViewWords = boxes[0].Split(GlobalVars.SEP);

            if (string.IsNullOrWhiteSpace(listViewWords[GlobalVars.languageID - 1]))
            {
                ControlsStyle.StatusBarStyle(PP, "Defualt Language Empty", true, P_Tree.Left,
                   P_Tree.Width, 60, btn_Back.Top, 2000);
                return;
            }
            // Asks for the next free Id under the selected node's Id; the words are keyed to it
            // before the record exists.
            string theSubItemId = Classes.SubItem.getNextIdOf(selectedNode.Name);
            for (int i = 0; i < listViewWords.Length; i++)
            {
                Classes.SubItemWords sitemword = new Classes.SubItemWords();
                sitemword.WordString = listViewWords[i];
                sitemword.LangId = listabbs[i];
                sitemword.theId = theSubItemId;
                // Any word already stored for this Id and language is deleted before it is written
                // again.
                Classes.SubItemWords.delete(sitemword.theId, sitemword.LangId);
                sitemword.REPLACE();
            }

            Classes.SubItem itsparent = null;
            if (selectedNode.Tag != null) itsparent = (Classes.SubItem)selectedNode.Tag;
            Classes.SubItem sitem = new Classes.SubItem
            {
                Id = theSubItemId,
                ParentId = itsparent.Id,
                SType = 0
            };
            TreeNode newChild = null;
            try
            {
                // If a node with this Id already exists, it is updated below instead of being
                // inserted as a duplicate.
                newChild = treeView1.Nodes.Find(sitem.Id, true)[0];
            }
            catch { }
            if (newChild == null)
            {
                sitem.insert();
                newChild = new TreeNode();
                newChild.Tag = sitem;
                newChild.Name = sitem.Id;
                newChild.Text = sitem.Id + " " + listViewWords[GlobalVars.languageID - 1];
                selectedNode.Nodes.Add(newChild);
                selectedNode.Expand();
            }
            else
            {
                newChild.Tag = sitem;
                newChild.Name = sitem.Id;
                newChild.Text = sitem.Id + " " + listViewWords[GlobalVars.languageID - 1];
                sitem.update();
            }
            refreshData();
        }

        /// <summary>
        /// Opens the selected node's group in the edit view.
        /// </summary>
        private void EditSubItem_Click(object sender, EventArgs e)
        {

            EditNode();
        }


        #endregion

        #region EditButton  ______________________________

        /// <summary>
        /// Opens the group of the selected node. A selected leaf moves up to its parent group, and
        /// the root (no parent) does nothing. The group's parent Id goes into the hidden label and
        /// its Id into lbl_ItemId, which btn_Save_Click later saves against.
        /// </summary>
        private void EditNode()
        {
            selectedNode = treeView1.SelectedNode;
            if (selectedNode.Parent == null) return;
            Classes.SubItem it = (Classes.SubItem)selectedNode.Tag;
            if (it.SType == 1)
            {
                selectedNode = treeView1.SelectedNode.Parent;
                it = (Classes.SubItem)selectedNode.Tag;
            }
            Classes.SubItem itp = (Classes.SubItem)selectedNode.Parent.Tag;
            lbl_ParentId.Text = itp.Id.ToString();
            // Left empty when the group has no word in the current language.
            txt_ItemString.Text = DicWords.ContainsKey(it.Id) ? DicWords[it.Id] : "";
            lbl_ItemId.Text = it.Id.ToString();
            P_Tree.Visible = false;
            btn_Save.Visible = true;
            // In the edit view, Save and Customize are laid out next to Back.
            ControlsStyle.ArrangeButtonsNew(PP, P_Tree.Right, P_Tree.Bottom + 10, 20, true, btn_Save, btn_Customize, btn_Back);
            FillData(selectedNode.Name.ToString());
            txt_ItemString.Focus();
        }
        #endregion

        /// <summary>
        /// Saves only while the edit view is showing, and swallows any exception.
        /// </summary>
        private void SAVECLK_Click(object sender, EventArgs e)
        {
            try
            {
                if (!P_Tree.Visible) btn_Save_Click(sender, e);
            }
            catch { }
        }

        /// <summary>
        /// Opens the customization tab for the group currently being edited.
        /// </summary>
        private void btn_Customize_Click(object sender, EventArgs e)
        {
            StartForm.myHome.TabMethod("new", "SubItemCustom" + lbl_ItemId.Text, "تخصيص البروفيلات");
        }

        /// <summary>
        /// Skips a zero-sized panel, such as when minimized. Otherwise it realigns the header and
        /// lets the scroller lay out its rows again.
        /// </summary>
        private void PP_Resize(object sender, EventArgs e)
        {
            if (PP.Height == 0 || PP.Width == 0) return;
            ControlsStyle.HeaderLabelStyle(LLL, P1);
            if (VScroll != null) VScroll.orderItems();
        }

        /// <summary>
        /// Recolors every node for the trimmed text. BeginUpdate/EndUpdate hold back repainting
        /// until all nodes are done.
        /// </summary>
        private void txtSearch_TextChanged(object sender, EventArgs e)
        {

            string filter = txtSearch.Text.Trim();

            treeView1.BeginUpdate();
            try
            {
                HighlightMatches(treeView1.Nodes, filter);
            }
            finally
            {
                treeView1.EndUpdate();
            }
        }

        // Handle Enter key
        private void txtSearch_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter moves to the next match, then recolors all matches. Focus returns to the
            // search box, so pressing Enter again steps on through the matches.
            if (e.KeyCode == Keys.Return)
            {
                FindAndSelect(txtSearch.Text.Trim(), fromNext: true);

                treeView1.BeginUpdate();
                try
                {
                    HighlightMatches(treeView1.Nodes, txtSearch.Text.Trim());
                }
                finally
                {
                    treeView1.EndUpdate();
                }


                e.Handled = true;
                e.SuppressKeyPress = true; // prevents ding sound
                txtSearch.Focus();
            }
        }

        /// <summary>
        /// The last query searched, compared without regard to case.
        /// </summary>
        private string _lastQuery = "";
        private bool _searchFromNext = false;

        /// <summary>
        /// The node last selected by search; the next Enter continues after it in tree order.
        /// </summary>
        private TreeNode _lastFound = null;

        /// <summary>
        /// A blank query does nothing. A new query starts from the first match. When no later match
        /// exists, the memory is reset so the next search wraps to the first match.
        /// </summary>
        private void FindAndSelect(string query, bool fromNext)
        {
            if (string.IsNullOrWhiteSpace(query))
                return;

            // Reset if search box text changed
            if (!string.Equals(query, _lastQuery, StringComparison.CurrentCultureIgnoreCase))
            {
                _lastQuery = query;
                _lastFound = null;
            }

            // Search ALL nodes, not only visible
           TreeNode found = FindNode(treeView1, query, _lastFound, fromNext);

            if (found != null)
            {
                treeView1.SelectedNode = found;
                found.EnsureVisible();

                treeView1.Focus();

                _lastFound = found;
            }
            else
            {
                // loop around: next search restarts from first match
                _lastFound = null;
            }
        }

        /// <summary>
        /// Walks the tree in pre-order, starting with each root. With fromNext and a previous hit,
        /// nodes up to and including lastFound are skipped. For example, with matches A, B and C
        /// and lastFound B, it returns C; after C it returns null. If lastFound has left the tree,
        /// nothing is ever accepted, and the result is null.
        /// </summary>
        private TreeNode FindNode(TreeView tv, string query, TreeNode lastFound, bool fromNext)
        {
            // The flag is passed by ref, so the switch to accepting carries over across roots and
            // subtrees.
            bool startAccepting = !fromNext || lastFound == null;

            foreach (TreeNode node in tv.Nodes)
            {
                var found = FindNodeRecursive(node, query, lastFound, ref startAccepting);
                if (found != null)
                    return found;
            }

            return null;
        }

        /// <summary>
        /// A node matches when its caption or its record's barcode contains the query, ignoring
        /// case. Children are always searched after the node itself.
        /// </summary>
        private TreeNode FindNodeRecursive(TreeNode node, string query, TreeNode lastFound, ref bool startAccepting)
        {
            // إذا لسه ما وصلنا لـ lastFound → تجاهل حتى تلاقيه
            if (!startAccepting)
            {
                // lastFound itself is never returned; only the nodes after it can match.
                if (node == lastFound)
                {
                    startAccepting = true; // من بعدها نقبل
                }
            }
            else
            {
                // هنا نبحث بشكل طبيعي
                Classes.SubItem it = null;
                // A tag that is not a SubItem leaves it null, so only the caption is tested.
                try { it = (Classes.SubItem)node.Tag; } catch { }

                if ((node.Text?.IndexOf(query, StringComparison.CurrentCultureIgnoreCase) >= 0) ||
                    (it != null && it.Barcode.IndexOf(query, StringComparison.CurrentCultureIgnoreCase) >= 0))
                {
                    return node;
                }
            }
            foreach (TreeNode child in node.Nodes)
            {
                var found = FindNodeRecursive(child, query, lastFound, ref startAccepting);
                if (found != null)
                    return found;
            }

            return null;
        }



        /// <summary>
        /// Paints every node in the tree, at any depth. Matches on caption or barcode get a khaki
        /// background and all other nodes get white, so a blank query clears every highlight.
        /// </summary>
        private void HighlightMatches(TreeNodeCollection nodes, string query)
        {
            foreach (TreeNode node in nodes)
            {
                Classes.SubItem it = null;
                try { it = (Classes.SubItem)node.Tag; } catch { }
                bool match = !string.IsNullOrWhiteSpace(query) &&
                             ((node.Text?.IndexOf(query, StringComparison.CurrentCultureIgnoreCase) >= 0)
                              || (it != null && it.Barcode.IndexOf(query, StringComparison.CurrentCultureIgnoreCase) >= 0));

                node.BackColor = match ? Color.Khaki : Color.White;
                node.ForeColor = Color.Black; // keep text color normal
                if (node.Nodes.Count > 0)
                    HighlightMatches(node.Nodes, query);
            }
        }


    }
}
