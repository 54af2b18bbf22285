/*
 * Shows the chart of accounts as a tree beside a searchable grid, and lets the user open, add,
 * edit, delete and move accounts and text selected grid rows. PP_Paint builds the tree through
 * fillAccountsTree and populateChilds on the first paint, and again whenever doRefresh or
 * GlobalVars.Reload is set; its one-time setup styles the panels, creates the account-type button
 * strip and binds the grid. A right-click on the tree or the grid stores accountId, AccStr and
 * AccType in fields and then builds a menu with ShowMenu, so every menu handler acts on whatever
 * the last right-click recorded. In move mode (MoveAccounts) nodes are marked red and collected in
 * TreeNodes for AccountMover, and btnBack_Click or ChangeGui restore the normal layout. In
 * phone-book mode the tree panel P0 is hidden and the grid widened, and the `with` flag switches
 * the grid between two data sources.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Net.Http;
using System.Windows.Forms;

using MySql.Data.MySqlClient;

using SelveLor.Classes;

using SelveLor.Style;
using System.Drawing.Printing;
using SelveLor.Money;

using SelveLor.Global;
using SelveLor.Welcome.Globals;

using SelveLor.Welcome;
using SelveLor.Accounts.Helper;

namespace SelveLor.Accounts
{
    public partial class AccountsTree : Form
    {
        /// <summary>
        /// Flat list from Classes.Accounts.allAccounts, used up as the tree is built: each entry is
        /// removed once it becomes a node, so after a build only unplaced entries remain.
        /// </summary>
        List<string> Accounts = null;
        /// <summary>
        /// Id of the account last right-clicked in the tree or the grid; the context-menu handlers
        /// read it when an item is clicked.
        /// </summary>
        string accountId = "";
        /// <summary>
        /// Tag of the clicked node ("2" or "1"), or null when a grid row has no matching tree node;
        /// ShowMenu and deleteChild_Click branch on it.
        /// </summary>
        object AccType = null;
        /// <summary>
        /// Display name of the clicked account with its leading id removed; used in tab titles and
        /// passed to Account_Money.
        /// </summary>
        string AccStr = "";
        /// <summary>
        /// True while accounts are being picked for moving; it changes what the menu offers, what
        /// left-clicks do, and what Add and Back do.
        /// </summary>
        public bool MoveAccounts = false;
        /// <summary>
        /// Nodes marked red for moving, in click order; public so that it stays reachable through
        /// the form instance handed to AccountMover.
        /// </summary>
        public List<TreeNode> TreeNodes = new List<TreeNode>();
        /// <summary>
        /// Guards the one-time setup block in PP_Paint.
        /// </summary>
        bool isNotFirstTime = false;
        /// <summary>
        /// Starts true so that the first paint builds the tree; PP_Paint clears it after the build.
        /// </summary>
        bool doRefresh = true;
        /// <summary>
        /// Set false when the "Accounting-Tree" option is not "Y"; while false, Back does not
        /// return to the tree, until btn_Choices_Click sets it again.
        /// </summary>
        bool showtree = true;
        /// <summary>
        /// Account types are loaded into the CB buttons only on the first press of Add.
        /// </summary>
        bool isFirstTime1 = true;



        /// <summary>
        /// Strip of account-type buttons that covers the bottom button row while Add is choosing a
        /// type.
        /// </summary>
        Panel CustomButtonsPanel = new Panel();
        /// <summary>
        /// Eight buttons: up to seven account types, then one back button after the last type.
        /// </summary>
        CustomButton[] CB = new CustomButton[8];

        public AccountsTree()
        {
            InitializeComponent();

            // Publishes the grid and the tree through shared static fields, so code outside this
            // form can reach them.
            Classes.Database.GlobalVars.dgv_money = dgv_Accounts;
            Classes.Database.GlobalVars.AccountsTree = tree_Accounts;

            btn_Add.labelText = Functions.getLangStr("Add", "");
            btn_PhoneBook.labelText = Functions.getLangStr("Guide", "");
            btn_Choices.labelText = Functions.getLangStr("Options", "");
            btn_AccTypes.labelText = Functions.getLangStr("Types", "");
            btn_AccTitle.labelText = Functions.getLangStr("Title", "");
            btn_Places.labelText = Functions.getLangStr("Place", "");
            btn_Back.labelText = Functions.getLangStr("Back", "");
            L01.Text = Functions.getLangStr("searchWords", "");
        }

        /// <summary>
        /// The first entry becomes the root node, with key "0" and the text before its last space;
        /// the remaining entries are attached below it by populateChilds. Any failure while parsing
        /// the root or its descendants is swallowed, and whatever nodes were added before the
        /// failure stay in the tree.
        /// </summary>
        void fillAccountsTree()
        {
            Accounts = Classes.Accounts.allAccounts();
            // the root
            try
            {
                TreeNode parentNode = tree_Accounts.Nodes.Add("0", Accounts[0].Substring(0, Accounts[0].LastIndexOf(" ")).Trim());
                Accounts.RemoveAt(0);
                populateChilds(parentNode);
            }
            catch { }
            tree_Accounts.Nodes[0].Expand();
        }

        /// <summary>
        /// Attaches, depth first, every entry whose text starts with this node's key plus a space.
        /// Example: for parent "5", the entry "5 51 Cash 2" gives temp "51 Cash 2", key "51", text
        /// "51 Cash" and Tag "2"; the recursion then finds entries such as "51 5101 Bank 1". A
        /// remaining part without any space makes Substring throw, which ends the build through the
        /// catch in fillAccountsTree.
        /// </summary>
        void populateChilds(TreeNode parentNode)
        {
            string parentIdStr = parentNode.Name;
            for (int i = 0; i < Accounts.Count; i++)
            {

                if (Accounts[i].StartsWith(parentIdStr + " "))
                {
                    string temp = Accounts[i].Substring(parentIdStr.Length + 1);

                    TreeNode tn = parentNode.Nodes.Add(temp.Substring(0, temp.IndexOf(" ")),
                        temp.Substring(0, temp.LastIndexOf(" ")).Trim());

                    // Only the final character is tested: "2" marks nodes that ShowMenu offers
                    // adding under and that SelectNodesForMove descends into; any other ending
                    // becomes "1".
                    if (temp[temp.Length - 1] == '2')
                        tn.Tag = "2";
                    else
                        tn.Tag = "1";

                    // Removing the entry means it is never placed twice, and deeper scans run over
                    // a shorter list; the decrement keeps the loop from skipping the entry that
                    // slides into slot i.
                    Accounts.RemoveAt(i--);

                    populateChilds(tn);

                    // After the recursion, slot i+1 holds the entry that followed this child. If
                    // that entry is not a sibling, the scan stops early, which assumes siblings
                    // are adjacent in allAccounts order.
                    if (i + 1 < Accounts.Count && !Accounts[i + 1].StartsWith(parentIdStr + " "))
                        break;
                }
            }
        }

        /// <summary>
        /// Only a right-click is handled. It selects the node first, because the edit and delete
        /// handlers work on SelectedNode, and it clears fatherId, so only the add-main-account item
        /// sets it again.
        /// </summary>
        private void tree_Accounts_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                Classes.Database.GlobalVars.fatherId = null;
                tree_Accounts.SelectedNode = e.Node;
                AccType = null;
                // Node text begins with the account id and a space; everything after the first
                // space is the name.
                AccStr = e.Node.Text.Substring(e.Node.Text.IndexOf(" ") + 1);
                accountId = e.Node.Name;
                AccType = e.Node.Tag;
                ShowMenu(accountId, AccType).Show(tree_Accounts, e.Location);
            }
        }

        /// <summary>
        /// Builds a new menu on every call. The root ("0") gets the add items and the statement
        /// item. Other accounts get statement and edit, then either the add items (type null or
        /// "2") or the cheque report, plus the employee card when the account's type has isemp "Y".
        /// Accounts with no children also get delete and, outside move mode, move. When
        /// Vars.DisplayApp is set, the add, delete and move items are left out.
        /// </summary>
        ContextMenuStrip ShowMenu(string AccId, object AccType, bool fromdgv = false)
        {
            System.Windows.Forms.ContextMenuStrip cs = new System.Windows.Forms.ContextMenuStrip();
            cs.Font = ControlsStyle.coconFont[3];
            if (AccId.Equals("0"))
            {
                if (!Vars.DisplayApp)
                {
                    cs.Items.Add(Functions.getLangStr("AddSubAccount", ""));
                    cs.Items[cs.Items.Count - 1].Click += new EventHandler(addChild_Click);
                    cs.Items.Add(Functions.getLangStr("AddMainAccount", ""));
                    cs.Items[cs.Items.Count - 1].Click += new EventHandler(addMainChild_Click);
                }
                cs.Items.Add(Functions.getLangStr("AccountMoney", ""));
                cs.Items[cs.Items.Count - 1].Click += new EventHandler(AccountMoney_Click);
            }
            else
            {
                cs.Items.Add(Functions.getLangStr("AccountMoney", ""));
                cs.Items[cs.Items.Count - 1].Click += new EventHandler(AccountMoney_Click);

                cs.Items.Add(Functions.getLangStr("Edit", ""));
                cs.Items[cs.Items.Count - 1].Click += new EventHandler(edit_Click);
             
                if (AccType == null || AccType.Equals("2"))
                {
                    if (!Vars.DisplayApp)
                    {
                        cs.Items.Add(Functions.getLangStr("AddSubAccount", ""));
                        cs.Items[cs.Items.Count - 1].Click += new EventHandler(addChild_Click);
                        cs.Items.Add(Functions.getLangStr("AddMainAccount", ""));
                        cs.Items[cs.Items.Count - 1].Click += new EventHandler(addMainChild_Click);
                    }
                }
                else
                {
                    cs.Items.Add(Functions.getLangStr("CheckReport", ""));
                    cs.Items[cs.Items.Count - 1].Click += new EventHandler(ChecksMoney_Click);

                    // Two lookups: first the account's type id from accounts, then the isemp flag
                    // of that type from accounttypes.
                    if (Functions.GetVal("isemp", "accounttypes", "accounttypeid", Functions.GetVal("accounttype", "accounts", "accountid", AccId, null), null).Equals("Y"))
                    {
                        cs.Items.Add(Functions.getLangStr("EmployeeCard", ""));
                        cs.Items[cs.Items.Count - 1].Click += new EventHandler(EmpCard_Click);
                    }
                }
                if (!Classes.Accounts.HasChild(AccId))
                {
                    accountId = "";

                    if (!Vars.DisplayApp)
                    {
                        cs.Items.Add(Functions.getLangStr("Delete", ""));
                        cs.Items[cs.Items.Count - 1].Click += new EventHandler(deleteChild_Click);
                    }

                    // The handlers added here read accountId only when clicked, and this line
                    // leaves it equal to AccId.
                    accountId = AccId;

                    if (MoveAccounts == false && !Vars.DisplayApp)
                    {
                        cs.Items.Add(Functions.getLangStr("Move", ""));
                        cs.Items[cs.Items.Count - 1].Click += new EventHandler(MoveAccount_Click);
                    }
                }


                if (fromdgv)
                {
                    cs.Items.Add("ذهاب الى الحساب");
                    // The lambda captures AccId, so "go to" jumps to this row's account even if
                    // accountId changes before the click.
                    cs.Items[cs.Items.Count - 1].Click += (sen, ee) =>
                     {
                         GoToItem(AccId);
                     };
                }
            }
            return cs;
        }

        /// <summary>
        /// Walks the tree by node Name and enters only branches whose name is a case-insensitive
        /// prefix of the search id, expanding each branch it enters. This relies on child ids
        /// starting with their parent's id. Example: searching "5103" skips "4", expands "5", then
        /// "51", and returns "5103". Branches expanded along a failed path stay expanded.
        /// </summary>
        public TreeNode FindAndShowNode(TreeNodeCollection nodes, string searchText)
        {
            foreach (TreeNode node in nodes)
            {
                if (node.Name == searchText)
                    return node;

                if (!searchText.StartsWith(node.Name, StringComparison.OrdinalIgnoreCase))
                    continue;

                node.Expand();

                var result = FindAndShowNode(node.Nodes, searchText);
                if (result != null)
                    return result;
            }

            return null;
        }

        /// <summary>
        /// The search starts at the root's children, so the root itself is never matched. A found
        /// node is scrolled into view, selected and recolored, and the color stays on the node
        /// until something resets it.
        /// </summary>
        void GoToItem(string ItemIdMy)
        {
            try
            {
                if (ItemIdMy == null)
                    return;
                var node = FindAndShowNode(tree_Accounts.Nodes[0].Nodes, ItemIdMy);
                if (node != null)
                {
                    node.EnsureVisible();
                    tree_Accounts.SelectedNode = node;
                    node.BackColor = System.Drawing.Color.BlueViolet;
                    node.ForeColor = System.Drawing.Color.White;
                }
            }
            catch { }
        }


        private void EmpCard_Click(object sender, EventArgs e)
        {
            GlobalVars.idParameter = "";
            StartForm.myHome.TabMethod("new", "EmployeesCard" + accountId, "بطاقة موظف " + AccStr);
        }

        private void addChild_Click(object sender, EventArgs e)
        {
            GlobalVars.idParameter = "";
            // Adding requires the "Add-Account" privilege to equal "T"; otherwise an error is
            // shown and nothing else happens.
            if (SelveLor.Welcome.Globals.GlobalVars.PrivilegesTable["Add-Account"].ToString() != "T")
            {
                BeautifulDialog.ShowError("خطأ", "ليس لديك صلاحية إضافة حسابات جديدة", RightToLeft.Yes, "", "");
                return;
            }
            // get parent accountId
            Classes.Accounts acc = Classes.Accounts.staticRetreiveAccount(accountId);
            if (acc == null || acc.AccountId == "") return;
            // calculate new id
            string newId = Classes.Accounts.getNextIdOf(acc.AccountId);
            // Formatting with as many zeros as newId has characters puts back any leading zeros
            // that long.Parse drops, so the prefix test below compares strings of the original
            // length.
            int idLength = newId.Length;
            string idFormat = ""; for (int i = 0; i < idLength; i++) idFormat += "0";
            string newIdFixedLength = (long.Parse(newId)).ToString(idFormat);
            // if over here, it is the last in the branch, then we should check so the last account in tree level    
            if (!newIdFixedLength.Substring(0, newIdFixedLength.Length - acc.ChRange).Equals(acc.AccountId))
            {
                // Example: parent "51" with ChRange 2 accepts "5110" (prefix "51"), but a next id
                // of "5200" has prefix "52", so the group counts as full.
                ControlsStyle.StatusBarStyle(PP, "لا يمكن اضافة حساب اضافي في هذه المجموعة لانها ممتلئة", true, P2.Left, P0.Right - P2.Left, 60, btn_Back.Top, 2000);
                return;
            }

            StartForm.myHome.TabMethod("new", "Account_0_" + accountId + GlobalVars.SEPD2 + "فرعي", Functions.getLangStr("AddAccount", ""));

        }
        private void addMainChild_Click(object sender, EventArgs e)
        {
            if (SelveLor.Welcome.Globals.GlobalVars.PrivilegesTable["Add-Account"].ToString() != "T")
            {
                BeautifulDialog.ShowError("خطأ", "ليس لديك صلاحية إضافة حسابات جديدة", RightToLeft.Yes, "", "");
                return;
            }
            GlobalVars.idParameter = "";
            // The parent reaches the new-account tab only through this shared field;
            // NodeMouseClick and CellMouseDown clear it on every right-click.
            Classes.Database.GlobalVars.fatherId = accountId;
            StartForm.myHome.TabMethod("new", "Account__2", Functions.getLangStr("AddAccount", ""));
        }

        private void ChecksMoney_Click(object sender, EventArgs e)
        {
            GlobalVars.idParameter = "";

            // UserPrivilege returns an empty string when the action is allowed; any other text
            // means it is denied, and here that text is replaced by a fixed message.
            string disAllowedUsers = Functions.UserPrivilege(accountId, ",0,1,2,3,4,", "");         // 0 i, 1 e, 2 d, 3 x,b, mp
            if (!disAllowedUsers.Equals(""))
            {
                disAllowedUsers = "ليس لديك صلاحيات لعمل كشف شيكات";
                ControlsStyle.StatusBarStyle((Panel)PP.Parent, disAllowedUsers, true, P2.Left, P0.Right - P2.Left, 60, btn_Back.Top, 2000);
                return;
            }

            // The account is handed to the statement tab through Account_Money's static fields,
            // which are set before TabMethod opens the tab.
            Account_Money.Type = Account_Money._Type1;
            Account_Money.accountId = accountId;
            Account_Money.accountName = AccStr;
            StartForm.myHome.TabMethod("new", "AccountMoney", Functions.getLangStr("CheckReport", ""));
        }

        /// <summary>
        /// Refuses the root and asks for confirmation. Employee records block deletion. Accounts
        /// with type "2" are removed at once and deleted permanently. For other accounts the money
        /// details decide: with no records, deletion continues with toDelete false; when
        /// CheckMoneyBalance is false, toDelete is set true; otherwise an error is shown and the
        /// account stays.
        /// </summary>
        void deleteChild_Click(object sender, EventArgs e)
        {
            if (accountId.Equals("0")) return;

            if (!ScreenMessages.GetPanel(Functions.getLangStr("ConfirmDeletion", ""), Functions.getLangStr("DoYouReallyWantToDelete", "")))
                return;

            if (Employee.CheckExist(accountId))
            {
                ScreenMessages.GetPanel(Functions.getLangStr("Error", ""), Functions.getLangStr("ErrorDelete", "") + " " + Functions.getLangStr("ContainsData", ""), true, false);
                return;
            }

            if (AccType != null && AccType.ToString().Equals("2"))
            {
                tree_Accounts.SelectedNode.Remove();            // must be after checking 
                Classes.Accounts.Permenantdelete(accountId);
                return;
            }

            MoneyDet md = new MoneyDet();
            bool toDelete = true;

            if (!md.CheckExist(accountId))
                toDelete = false;
            else if (!md.CheckMoneyBalance(accountId))      // تحت الرصيد
                toDelete = true;
            else            // فوق الرصيد
            {
                ScreenMessages.GetPanel(Functions.getLangStr("Error", ""), Functions.getLangStr("ErrorDelete", "") + " " + Functions.getLangStr("ContainsData", ""), true, false);
                return;
            }

            // The tree node and the matching grid row are removed before the database call, so the
            // view updates even though the row is only flagged when toDelete ends up true.
            tree_Accounts.SelectedNode.Remove();
            AccountRelation AR = new AccountRelation();
            AccountTypes AT = new AccountTypes();
            Check chequ = new Check();
            GroupJoins GJ = new GroupJoins();
            Invoices I = new Invoices();
            ItemsLastPrices LP = new ItemsLastPrices();
            Classes.Notes NO = new Classes.Notes();
            Classes.Orders Ord = new Classes.Orders();
            Resources R = new Resources();
            Users U = new Users(); Projects Prj = new Projects();

            for (int i = 0; i < dgv_Accounts.Rows.Count; i++)
            {
                if (string.Equals(dgv_Accounts[0, i].Value as string, accountId))
                {
                    dgv_Accounts.Rows.RemoveAt(i--);
                    break;
                }
            }
            // Any record in a related table forces a temporary delete; only an account with no
            // money details and no references is deleted permanently.
            toDelete = toDelete || AR.CheckExist(accountId) || AT.CheckExist(accountId) || chequ.CheckExist(accountId) || GJ.CheckExist(accountId) || I.CheckExist(accountId) || LP.CheckExist(accountId) || NO.CheckExist(accountId) || Ord.CheckExist(accountId) || R.CheckExist(accountId) || Prj.CheckExist(accountId);
            Classes.Accounts a = new Classes.Accounts();
            a.AccountId = accountId;

            if (toDelete) a.Temporarydelete();
            else Classes.Accounts.Permenantdelete(a.AccountId);

        }
        void edit_Click(object sender, EventArgs e)
        {
            GlobalVars.idParameter = "";
            // The ",0," privilege set is checked; a non-empty result is shown in the status bar
            // and the edit tab is not opened.
            string disAllowedUsers = Functions.UserPrivilege(accountId, ",0,", "");         // 0 s, 1 e 
            if (!disAllowedUsers.Equals(""))
            {
                ControlsStyle.StatusBarStyle(PP, disAllowedUsers, true, P2.Left, P0.Right - P2.Left, 60, btn_Back.Top, 2000);
                return;
            }
            // The account tab receives the node it edits through this shared field.
            Classes.Database.GlobalVars.ParentNode = tree_Accounts.SelectedNode;
            StartForm.myHome.TabMethod("new", "Account_" + accountId, AccStr);
        }

        /// <summary>
        /// Switches to move mode: it hides the side buttons and the search panels, shows P3 for
        /// choosing the target, and stretches the tree panel from P1's left edge to btn_Add's right
        /// edge. Add becomes confirm and Back becomes cancel, and the clicked node is the first one
        /// marked.
        /// </summary>
        private void MoveAccount_Click(object sender, EventArgs e)
        {
            TreeNode tn = tree_Accounts.SelectedNode;

            MoveAccounts = true;
            btn_AccTitle.Visible = btn_AccTypes.Visible = btn_PhoneBook.Visible = btn_Choices.Visible = btn_Places.Visible = btn_SendSms.Visible = false;

            btn_Back.Location = btn_PhoneBook.Location;

            P1.Visible = P2.Visible = false;
            P3.Visible = true;
            P0.Location = P1.Location;
            P0.Width = btn_Add.Right - P1.Left;
            CustomButtonsPanel.Visible = false;

            btn_Add.Icon = Properties.Resources.FunSave;
            btn_Add.labelText = "تأكيد";
            btn_Back.labelText = "إلغاء";
            // Red is the marker SelectNodesForMove tests to decide whether a node is already
            // picked.
            tn.BackColor = Color.Red;
            tn.ForeColor = Color.White;
            TreeNodes.Add(tn);
            txt_AccString.Focus();
        }


        private void AccountMoney_Click(object sender, EventArgs e)
        {
            GlobalVars.idParameter = "";

            // Same privilege check as the cheque report, followed by the ordinary statement type.
            string disAllowedUsers = Functions.UserPrivilege(accountId, ",0,1,2,3,4,", "");         // 0 i, 1 e, 2 d, 3 x,b, mp
            if (!disAllowedUsers.Equals(""))
            {
                ControlsStyle.StatusBarStyle((Panel)PP.Parent, disAllowedUsers, true, P2.Left, P0.Right - P2.Left, 60, btn_Back.Top, 2000);
                return;
            }

            Account_Money.Type = Account_Money._Type0;
            Account_Money.accountId = accountId;
            Account_Money.accountName = AccStr;
            StartForm.myHome.TabMethod("new", "AccountMoney", "كشف حساب " + Account_Money.accountName);

        }

        private void PP_Paint(object sender, PaintEventArgs e)
        {
            // Reload is a shared flag, and clearing it here means a single paint uses it up; the
            // tree is cleared first, so the rebuild does not add a second copy of every node.
            if (doRefresh || GlobalVars.Reload)
            {
                GlobalVars.Reload = false;
                tree_Accounts.Nodes.Clear();
                fillAccountsTree();
                doRefresh = false;
            }

            if (!isNotFirstTime)
            {
                btn_SendSms.SetTooTip("Send Sms");
                isNotFirstTime = true;
                PP.BackColor = ControlsStyle.getColor(0, 0);
                ControlsStyle.PanelBackground(P0, 1, 4);
                ControlsStyle.PanelBackground(P1, 1, 4);
                ControlsStyle.PanelBackground(P2, 1, 4);
                ControlsStyle.PanelBackground(P3, 1, 4);

                // The strip is 626 wide and right-aligned with btn_Add; the eight buttons sit 80
                // px apart, from x=566 down to x=6.
                CustomButtonsPanel.Size = new Size(626, btn_Add.Height);
                CustomButtonsPanel.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
                CustomButtonsPanel.Location = new Point(btn_Add.Right - CustomButtonsPanel.Width, btn_Add.Top);
                CustomButtonsPanel.Visible = false;
                CustomButtonsPanel.BringToFront();
                PP.Controls.Add(CustomButtonsPanel);

                CB[0] = new CustomButton();
                CB[0].Location = new Point(566, 0);
                CB[0].Visible = false;

                CB[1] = new CustomButton();
                CB[1].Location = new Point(486, 0);
                CB[1].Visible = false;

                CB[2] = new CustomButton();
                CB[2].Location = new Point(406, 0);
                CB[2].Visible = false;

                CB[3] = new CustomButton();
                CB[3].Location = new Point(326, 0);
                CB[3].Visible = false;

                CB[4] = new CustomButton();
                CB[4].Location = new Point(246, 0);
                CB[4].Visible = false;

                CB[5] = new CustomButton();
                CB[5].Location = new Point(166, 0);
                CB[5].Visible = false;

                CB[6] = new CustomButton();
                CB[6].Location = new Point(86, 0);
                CB[6].Visible = false;

                CB[7] = new CustomButton();
                CB[7].Location = new Point(6, 0);
                CB[7].Visible = false;

                for (int k = 0; k < CB.Length; k++)
                {
                    CB[k].Icon = Properties.Resources.FunNew;
                    CB[k].Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
                    CustomButtonsPanel.Controls.Add(CB[k]);
                }

                // Grid setup runs once: the grid is bound to all accounts, the phone column and
                // columns 4 and 5 are hidden, and the first three columns are given fixed widths.
                ControlsStyle.FormatDgv(dgv_Accounts, true, false, false, true, 1, false, RightToLeft.Yes);

                dgv_Accounts.DataSource = Classes.Accounts.AccountSearcher("", false, false, "", 'Y');

                try
                {
                    dgv_Accounts.Columns[Functions.getLangStr("TelNum", "")].Visible = false;
                }
                catch { }
                dgv_Accounts.Columns[0].Width = 98;
                dgv_Accounts.Columns[1].Width = 180;
                dgv_Accounts.Columns[2].Width = 97;

                try
                {
                    dgv_Accounts.Columns[4].Visible = false;
                    dgv_Accounts.Columns[5].Visible = false;
                }
                catch { }
                A_Searcher AS = new A_Searcher(P3, PP, txt_AccString, lbl_AccId, lbl_AccId, txt_AccString, "AccountParent");
                // When the tree option is not "Y", the form opens in phone-book mode, and Back
                // closes the tab instead of returning to the tree.
                if (!Classes.Database.SystemOptions.GetVal("Accounting-Tree").Equals("Y"))
                {
                    btn_PhoneBook_Click(null, null);
                    showtree = false;
                }
            }

            // Focus goes to the search box except in move mode, where P3's text box keeps it.
            if (!P3.Visible) txt_SearchString.Select();
        }

        /// <summary>
        /// Splits the width between P1's left edge and P0's right edge. Example: 850 px at 40%
        /// gives a 340 px tree and 850-340-20 = 490 px for the search and grid panels, and the tree
        /// starts 20 px after P1. A "Tree-Width" value that does not parse leaves 40, and a value
        /// above 80 is reset to 40.
        /// </summary>
        private void resizePanel()
        {
            try
            {
                int treeWidthPercent = 40;
                try
                {
                    treeWidthPercent = int.Parse(Classes.Database.SystemOptions.GetVal("Tree-Width").Replace("%", ""));

                }
                catch { }
                if (treeWidthPercent > 80) treeWidthPercent = 40;


                int usedWidth = P0.Right - P1.Left;
                int treeWidth = usedWidth * treeWidthPercent / 100;
                int searchWidth = usedWidth - treeWidth - 20;

                P2.Width = P1.Width = searchWidth;
                P0.Width = treeWidth;
                P0.Left = P1.Right + 20;
            }
            catch (Exception ex)
            {

            }
        }
        /// <summary>
        /// With the tree visible, the text always searches the accounts. In phone-book mode, `with`
        /// picks the source that matches what btn_PhoneBook_Click last loaded, and the phone column
        /// stays visible.
        /// </summary>
        private void txt_SearchString_TextChanged(object sender, EventArgs e)
        {
            if (P0.Visible)
            {
                dgv_Accounts.DataSource = Classes.Accounts.AccountSearcher(txt_SearchString.Text, false, false, "", 'Y');
                dgv_Accounts.Columns[Functions.getLangStr("TelNum", "")].Visible = false;
            }
            else
            {
                if (with) dgv_Accounts.DataSource = Classes.Accounts.AccountSearcher(txt_SearchString.Text, false, false, "", 'Y');
                else dgv_Accounts.DataSource = Classes.Accounts.AccountSearcherPhoneBook(txt_SearchString.Text);
                dgv_Accounts.Columns[Functions.getLangStr("TelNum", "")].Visible = true;
            }

            // Columns 4 and 5 are hidden only for the ordinary search results; phone-book results
            // keep them.
            if (with || P0.Visible)
            {
                try
                {
                    dgv_Accounts.Columns[4].Visible = false;
                    dgv_Accounts.Columns[5].Visible = false;
                }
                catch { }
            }
        }

        /// <summary>
        /// Header double-clicks are ignored. When the row's id has no tree node, Find returns an
        /// empty array, the index throws, and no tab opens.
        /// </summary>
        private void dgv_money_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex == -1) return;
            try
            {
                GlobalVars.idParameter = "";
                Classes.Database.GlobalVars.ParentNode = tree_Accounts.Nodes.Find(dgv_Accounts.Rows[e.RowIndex].Cells[0].Value.ToString(), true)[0];
                StartForm.myHome.TabMethod("new", "Account_" + dgv_Accounts.Rows[e.RowIndex].Cells[0].Value.ToString(), dgv_Accounts.Rows[e.RowIndex].Cells[1].Value.ToString());
            }
            catch { }
        }

        /// <summary>
        /// Does nothing when Vars.DisplayApp is set. In move mode it hands the form to
        /// AccountMover; otherwise it shows the type strip.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            if (Vars.DisplayApp)
                return;
            if (MoveAccounts)       // if moveData
            {
                AccountMover am = new AccountMover(this);
                am.StartMoveAccounts();
            }
            else
            {
                CustomButtonsPanel.Visible = true;
                if (isFirstTime1)
                {
                    isFirstTime1 = false;
                    getAccountsTypes();
                }
            }
        }


        /// <summary>
        /// Writes a log row only when the "User-Log" option is "Y"; each row is stamped with the
        /// current time and the current user's id.
        /// </summary>
        public void LogAccount(string Action = "new", string title = "", string Data = "")
        {
            if (Classes.Database.SystemOptions.GetVal("User-Log").Equals("Y"))
            {
                UsersLog l = new UsersLog();
                l.Action = Action;
                l.LType = "Account";
                l.Title = title;
                l.OPName = "AccountTree";
                l.TDate = DateTime.Now;
                l.UserId = SelveLor.Global.UserParameter.CurrentUser.UserId;
                l.LData = Data;

                l.insert();
            }
        }

        /// <summary>
        /// Example: three types fill CB[0] to CB[2], CB[3] becomes the back button, and CB[4] to
        /// CB[7] stay hidden. The break after seven types keeps CB[7] free for the back button.
        /// With no types, CB[0] is the back button.
        /// </summary>
        void getAccountsTypes()
        {
            CustomButtonsPanel.BringToFront();
            List<AccountTypes> list = AccountTypes.AllAccountType("", null);
            int index = 0;
            foreach (AccountTypes item in list)
            {
                CB[index].labelText = item.AccountTypeString;
                CB[index].Visible = true;
                // The handler checks the privilege again at click time and hides the strip before
                // opening the tab.
                EventHandler e = (object sender1, EventArgs e1) =>
                {
                    GlobalVars.idParameter = "";
                    CustomButtonsPanel.Visible = false;
                    if (SelveLor.Welcome.Globals.GlobalVars.PrivilegesTable["Add-Account"].ToString() != "T")
                    {
                        BeautifulDialog.ShowError("خطأ", "ليس لديك صلاحية إضافة حسابات جديدة", RightToLeft.Yes, "", "");
                        return;
                    }
                    // The click comes from the button (CustomButton raises its own Click for a click on
                    // its picture or label) or from its picture or label.
                    CustomButton typeButton = sender1 as CustomButton ?? (sender1 as Control)?.Parent as CustomButton;
                    if (typeButton != null)
                        StartForm.myHome.TabMethod("new", "Account__" + typeButton.labelText, Functions.getLangStr("AddAccount", ""));
                };

                CB[index].Click += new EventHandler(e.Invoke);
                index++;

                if (index == 7)
                {
                    break;
                }
            }
            // Add back button
            #region add back button
            CB[index].labelText = Functions.getLangStr("Back", "");
            CB[index].Visible = true;
            EventHandler backClick = (object sender1, EventArgs e1) =>
            {
                CustomButtonsPanel.Visible = false;
            };

            CB[index].Click += new EventHandler(backClick.Invoke);
            CB[index].Icon = Properties.Resources.FunBack;
            #endregion
        }

        /// <summary>
        /// The checks run in a fixed order. In phone-book mode with the tree allowed, Back restores
        /// the tree layout and removes the "اختار" column that phone-book mode added. In move mode
        /// it unmarks and clears the picked nodes and restores the layout. Otherwise it closes the
        /// tab.
        /// </summary>
        private void btnBack_Click(object sender, EventArgs e)
        {
            if (!P0.Visible && showtree)
            {
                dgv_Accounts.Columns.Remove("اختار");
                btn_PhoneBook.Icon = Properties.Resources.FunExport;
                btn_PhoneBook.labelText = "الدليل";
                btn_Choices.Icon = Properties.Resources.FunActive;
                btn_Choices.labelText = "خيارات";
                try
                {
                    dgv_Accounts.Columns[Functions.getLangStr("TelNum", "")].Visible = false;
                }
                catch { }
                P0.Visible = true;
                // The grid and the search panel shrink back to end 20 px before the tree panel.
                P2.Width = P1.Width = P0.Left - P1.Left - 20;
                btn_Back.Top = btn_Places.Top;
                btn_Back.Left = btn_Places.Left - 80;
                btn_Choices.Visible = btn_AccTitle.Visible = btn_AccTypes.Visible = btn_Places.Visible = btn_SendSms.Visible = true;
                return;
            }
            if (MoveAccounts)
            {
                MoveAccounts = false;
                foreach (TreeNode item in TreeNodes)
                {
                    item.BackColor = Color.White;
                    item.ForeColor = Color.Black;
                }

                TreeNodes.Clear();
                ChangeGui();
            }
            else
                StartForm.myHome.TabClose();
        }

        /// <summary>
        /// Restores the normal layout after a move: the tree panel goes back to the right of P1 at
        /// y 20, and Add and Back get their usual icons and labels. It resets the colors of the
        /// nodes in TreeNodes but leaves the list itself as it is; btnBack_Click clears it.
        /// </summary>
        public void ChangeGui()
        {
            MoveAccounts = false;
            txt_AccString.Text = "";
            P3.Visible = false;
            btn_AccTitle.Visible = btn_AccTypes.Visible = btn_PhoneBook.Visible = btn_Places.Visible = btn_SendSms.Visible = btn_Choices.Visible = true;
            btn_Back.Top = btn_Places.Top;
            btn_Back.Left = btn_Places.Left - 80;
            P1.Visible = P2.Visible = true;
            P0.Width = btn_Add.Right - P1.Right - 20;
            P0.Location = new Point(P1.Right + 20, 20);
            btn_Add.Icon = Properties.Resources.FunNew;
            btn_Add.labelText = Functions.getLangStr("Add", "");
            btn_Back.labelText = Functions.getLangStr("Back", "");
            foreach (TreeNode item in TreeNodes)
            {
                item.BackColor = Color.White;
                item.ForeColor = Color.Black;
            }
            txt_SearchString.Focus();
        }

        /// <summary>
        /// Only leaf nodes open for editing. The privilege check uses SelectedNode, which the first
        /// click of the double-click has already set.
        /// </summary>
        private void tree_Accounts_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (e.Node.Nodes.Count != 0) return;
            if (tree_Accounts.SelectedNode == null) return;
            string disAllowedUsers = SelveLor.Global.Functions.UserPrivilege(tree_Accounts.SelectedNode.Name, ",0,", "");        //0 e
            if (!disAllowedUsers.Equals(""))
            {
                disAllowedUsers = "ليس لديك صلاحيات لتعديل الحساب";
                ControlsStyle.StatusBarStyle(PP, disAllowedUsers, true, P2.Left, P0.Right - P2.Left, 60, btn_Back.Top, 2000);
                return;
            }
            GlobalVars.idParameter = "";
            Classes.Database.GlobalVars.ParentNode = e.Node;
            StartForm.myHome.TabMethod("new", "Account_" + e.Node.Name, e.Node.Text.Substring(e.Node.Text.IndexOf(" ") + 1));
        }

        private void btn_AccTitle_Click(object sender, EventArgs e)
        {
            GlobalVars.idParameter = "";
            StartForm.myHome.TabMethod("new", "TableAccountTitle", "ألقاب الحسابات");
        }

        private void btn_AccTypes_Click(object sender, EventArgs e)
        {
            GlobalVars.idParameter = "";
            StartForm.myHome.TabMethod("new", "TableAccountType", "أنواع الحسابات");
        }

        bool with = true;
        /// <summary>
        /// Does two things. With the tree visible, it enters phone-book mode: it adds the "اختار"
        /// checkbox column once, swaps the button icons, hides the tree and widens the grid. With
        /// the tree hidden, it switches the grid between the phone-book list and the ordinary
        /// search and flips `with`, so `with` is true exactly while the ordinary results are shown.
        /// </summary>
        private void btn_PhoneBook_Click(object sender, EventArgs e)
        {
            if (!P0.Visible)
            {
                if (with == true)
                {
                    dgv_Accounts.DataSource = Classes.Accounts.AccountSearcherPhoneBook("");
                    ControlsStyle.StatusBarStyle(PP, "عرض حسب رقم التلفون", false, P2.Left, P0.Right - P2.Left, 60, btn_Back.Top, 2000);
                }
                else
                {
                    dgv_Accounts.DataSource = Classes.Accounts.AccountSearcher("", false, false, "", 'Y');
                    try
                    {
                        dgv_Accounts.Columns["col4"].Visible = false;
                        dgv_Accounts.Columns["col5"].Visible = false;
                    }
                    catch { }
                }
                with = !(with);
                return;
            }

            if (!dgv_Accounts.Columns.Contains("اختار"))
            {
                DataGridViewCheckBoxColumn c = new DataGridViewCheckBoxColumn();
                c.Name = "اختار";
                c.HeaderText = "اختار";
                c.Width = 70;
                c.ReadOnly = false;

                dgv_Accounts.Columns.Add(c);
            }

            btn_PhoneBook.Icon = Properties.Resources.FunSearch;
            btn_PhoneBook.labelText = "فلترة";
            btn_Choices.Icon = Properties.Resources.MyTree;
            btn_Choices.labelText = "الشجرة";
            P0.Visible = false;
            P2.Width = P1.Width = P0.Right - P1.Left;
            btn_Back.Location = btn_AccTitle.Location;
            btn_AccTitle.Visible = btn_AccTypes.Visible = btn_Places.Visible = false;
            btn_SendSms.Visible = true;

            try
            {
                dgv_Accounts.Columns[Functions.getLangStr("TelNum", "")].Visible = true;
            }
            catch { }
            dgv_Accounts.Columns["اختار"].Visible = true;
        }

        /// <summary>
        /// In phone-book mode this button returns to the tree; setting showtree first makes
        /// btnBack_Click take its restore branch even when the tree option is off.
        /// </summary>
        private void btn_Choices_Click(object sender, EventArgs e)
        {
            if (!P0.Visible)
            {
                showtree = true;
                btnBack_Click(null, null);
                return;
            }
            GlobalVars.idParameter = "";
            StartForm.myHome.TabMethod("new", "UserOptions", "الخيارات");
        }

        private void btn_Places_Click(object sender, EventArgs e)
        {
            GlobalVars.idParameter = "";
            StartForm.myHome.TabMethod("new", "TablePlaces", "المناطق");
        }

        /// <summary>
        /// The preview replaces "Val" with 999 and turns literal "\n" into line breaks. After
        /// confirmation the 1 ms timer runs the sending on its next tick.
        /// </summary>
        private void btn_SendSms_Click(object sender, EventArgs e)
        {
            if (Vars.DisplayApp)
                return;
            SMSText = Classes.Database.SystemOptions.GetVal("SMS-Text");
            if (MessageBox.Show(SMSText.Replace("Val", "999").Replace("\\n", "\n"), "تأكيد نص الإرسال", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) return;
            SMSTimer.Enabled = true;

        }
        string SMSText = "";
        /// <summary>
        /// The login option is split into user, password and sender. For each selected row with a
        /// phone number, a GET URL is built, with "Val" in the message replaced by that account's
        /// TotalMoney. Every exit disables the timer, so one confirmation sends one batch. An
        /// exception on any row ends the loop for the rest and skips the status message.
        /// </summary>
        private void SMSTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                string v = Classes.Database.SystemOptions.GetVal("SMS-Login");
                string[] data = v.Split(SelveLor.Welcome.Globals.GlobalVars.SEP);
                // The login option is split into user, password and sender; all three are needed.
                if (data.Length < 3)
                {
                    SMSTimer.Enabled = false;
                    return;
                }
                string Response = "";
                for (int i = 0; i < dgv_Accounts.SelectedRows.Count; i++)
                {
                    if (string.IsNullOrWhiteSpace(dgv_Accounts.SelectedRows[i].Cells[Functions.getLangStr("TelNum", "")].Value.ToString())) continue;

                    Response = Classes.Database.SystemOptions.GetVal("SMS-Server").TrimEnd('/') + "/api.php?u=" + data[0] + "&p=" + data[1] + "&n=" + dgv_Accounts.SelectedRows[i].Cells[Functions.getLangStr("TelNum", "")].Value.ToString() + "&m=" + SMSText.Replace("Val", Classes.Accounts.TotalMoney(dgv_Accounts.SelectedRows[i].Cells[0].Value.ToString(), null).ToString()).Replace("\\n", "\n") + "&s=" + data[2];

                    // These ServicePointManager settings apply to the whole process, not just this
                    // request.
                    System.Net.ServicePointManager.Expect100Continue = true;
                    System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls
                                | System.Net.SecurityProtocolType.Tls11
                                | System.Net.SecurityProtocolType.Tls12;

                    var request = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(Response);

                    // The request is sent in the background and the response is read and
                    // discarded, so the "sent" status appears before any reply arrives.
                    DoWithResponse(request, (response) =>
                    {
                        var json2 = new System.IO.StreamReader(response.GetResponseStream()).ReadToEnd();
                    });
                }

                ControlsStyle.StatusBarStyle(PP, "تم الإرسال", false, P2.Left, P0.Right - P2.Left, 60, btn_Back.Top, 2000);
            }
            catch { }
            SMSTimer.Enabled = false;
        }

        /// <summary>
        /// Delegate BeginInvoke runs the wrapper on a thread-pool thread, and the wrapper only
        /// starts BeginGetResponse. The inner callback ends the request and passes the response on,
        /// swallowing every error. The outer callback calls EndInvoke to finish the delegate call.
        /// </summary>
        private void DoWithResponse(System.Net.HttpWebRequest request, Action<System.Net.HttpWebResponse> responseAction)
        {
            Action wrapperAction = () =>
            {
                request.BeginGetResponse(new AsyncCallback((iar) =>
                {
                    try
                    {
                        var response = (System.Net.HttpWebResponse)((System.Net.HttpWebRequest)iar.AsyncState).EndGetResponse(iar);
                        responseAction(response);
                    }
                    catch
                    {
                    }
                }), request);

            };
            wrapperAction.BeginInvoke(new AsyncCallback((iar) =>
            {
                var action = (Action)iar.AsyncState;
                action.EndInvoke(iar);
            }), wrapperAction);
        }

        /// <summary>
        /// Nodes without a Tag, such as the root, are ignored. Nodes tagged "2" or "0" pass the
        /// click to their children, so clicking a group flips every leaf under it. Example: with
        /// leaf A red and leaf B white, A is unmarked and B is marked.
        /// </summary>
        void SelectNodesForMove(TreeNode node)
        {
            if (node.Tag == null) return;
            if (node.Tag.Equals("2") || node.Tag.Equals("0"))
            {
                foreach (TreeNode item in node.Nodes)
                    SelectNodesForMove(item);
            }
            else
            {
                if (node.BackColor == Color.Red)
                {
                    TreeNodes.Remove(node);
                    node.BackColor = Color.White;
                    node.ForeColor = Color.Black;
                }
                else
                {
                    node.BackColor = Color.Red;
                    node.ForeColor = Color.White;
                    TreeNodes.Add(node);
                }
            }
        }

        private void tree_Accounts_MouseClick(object sender, MouseEventArgs e)
        {
            // Left clicks matter only in move mode; GetNodeAt gives null for a click on empty
            // space.
            if (e.Button != MouseButtons.Left || !MoveAccounts) return;
            TreeNode tn = tree_Accounts.GetNodeAt(e.Location);
            MouseClickTreeDgv(tn);
        }

        void MouseClickTreeDgv(TreeNode node)       // done by tree and dgv
        {
            // The selection is cleared before and after, so the clicked node stays unselected and
            // its mark color shows.
            tree_Accounts.SelectedNode = null;
            if (node != null)
                SelectNodesForMove(node);
            tree_Accounts.SelectedNode = null;
        }

        /// <summary>
        /// A right-click on a data cell records the row's id (column 0) and name (column 1),
        /// selects the matching tree node if one exists and takes its Tag as the type; with no
        /// node, AccType stays null and the menu offers the group items. A left-click in move mode
        /// toggles the matching tree node, and a failed lookup is ignored.
        /// </summary>
        private void dgv_Accounts_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right && e.RowIndex != -1 && e.ColumnIndex != -1)
            {
                Classes.Database.GlobalVars.fatherId = null;
                tree_Accounts.SelectedNode = null;
                AccType = null;
                accountId = dgv_Accounts.Rows[e.RowIndex].Cells[0].Value.ToString();
                AccStr = dgv_Accounts.Rows[e.RowIndex].Cells[1].Value.ToString();
                try
                {
                    tree_Accounts.SelectedNode = tree_Accounts.Nodes.Find(accountId, true)[0];
                    AccType = tree_Accounts.SelectedNode.Tag;
                }
                catch { }


                Point ClientPoint = dgv_Accounts.PointToClient(Cursor.Position);
                ShowMenu(accountId, AccType, true).Show(dgv_Accounts, ClientPoint);


            }
            else if (e.Button == MouseButtons.Left && MoveAccounts)
            {
                TreeNode tn;
                try
                {
                    tn = tree_Accounts.Nodes.Find(dgv_Accounts.Rows[e.RowIndex].Cells[0].Value.ToString(), true)[0];
                    MouseClickTreeDgv(tn);
                }
                catch
                {
                }
            }
        }

        private void dgv_Accounts_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Commits the checkbox change at once; otherwise DataGridView keeps it pending until
            // the cell loses focus.
            dgv_Accounts.CommitEdit(DataGridViewDataErrorContexts.Commit);
        }

        private void PP_Resize(object sender, EventArgs e)
        {
            try
            {
                // A zero size, as when minimized, would give zero widths, so the layout is left
                // unchanged.
                if (PP.Width == 0 || PP.Height == 0) return;
                resizePanel();
            }
            catch
            {

            }
        }

        /// <summary>
        /// SAVECLK has zero size, so it never takes a mouse click; only a Tag of "F5" does
        /// anything. It sets Reload and calls PP_Paint directly, which rebuilds the tree at once
        /// without waiting for a repaint.
        /// </summary>
        private void SAVECLK_Click(object sender, EventArgs e)
        {
            if (SAVECLK.Tag == null) return;
            if (SAVECLK.Tag.ToString() == Keys.F5.ToString())
            {
                ControlsStyle.StatusBarStyle(PP, "تحديث البيانات", false, P2.Left, P0.Right - P2.Left, 60, btn_Back.Top, 2000);
                GlobalVars.Reload = true;
                PP_Paint(null, null);
                return;
            }
        }
    }
}
