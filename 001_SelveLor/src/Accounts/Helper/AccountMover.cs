/*
 * Moves the account nodes queued on the form under the parent account typed into its id label,
 * giving each one a new account id. StartMoveAccounts takes nodes off the front of the form's
 * TreeNodes list while the form's MoveAccounts flag stays set. For each node not already under
 * that parent, TryMoveSingleNode_FullBackup does the database work. It generates a new id and
 * copies every affected table into a "_bak_" table. It then rewrites the old id to the new one in
 * every referencing column, sets type and parent, and drops the copies. After that it updates the
 * tree and the grid. All SQL goes through the one shared command MySQLClass.cmd1, and the copies
 * are used to restore the tables when any step throws.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using SelveLor.Classes;
using SelveLor.Classes.Database;
using SelveLor.Global;
using SelveLor.Style;
using MySql.Data.MySqlClient;
using System.Text;
using System.Windows.Forms;

namespace SelveLor.Accounts.Helper
{
    internal class AccountMover
    {
        /// <summary>
        /// Gives access to the queue, the MoveAccounts flag, the parent id label, the accounts
        /// grid, the tree and logging.
        /// </summary>
        private AccountsTree form;

        public AccountMover(AccountsTree form)
        {
            this.form = form;
        }

        /// <summary>
        /// The loop stops at the first node that fails, leaving the rest queued. The closing block
        /// runs only when the queue is empty and the flag is still set.
        /// </summary>
        public void StartMoveAccounts()
        {
            if (!form.MoveAccounts)
                return;

            if (!TryGetParentId(out long parentId))
                return;

            if (form.TreeNodes.Count == 0)
                return;

            while (form.MoveAccounts && form.TreeNodes.Count > 0)
            {
                TreeNode currentNode = form.TreeNodes[0];
                // The node is taken off the queue before the move is tried, so a node that fails
                // is not picked up again by a later call.
                form.TreeNodes.RemoveAt(0);

                // Node names hold account ids, so a node whose parent is named after the target id
                // already sits under it. It is only recolored, with no database work.
                if (currentNode.Parent != null && currentNode.Parent.Name == parentId.ToString())
                {
                    form.ChangeGui();
                    MarkNodeMoved(currentNode);
                    continue;
                }

                if (!TryMoveSingleNode_FullBackup(currentNode, parentId, out string newId, out string oldAccId))
                {
                    form.ChangeGui();
                    break;
                }

                // The logged name is the node text after its first space, e.g. "1101 Cash" gives
                // "Cash".
                string accName = GetAccountNameFromNodeText(currentNode.Text);
                form.LogAccount("Move", "نقل حساب", $"نقل {accName} {oldAccId} إلى {newId}");
            }

            if (form.TreeNodes.Count == 0 && form.MoveAccounts)
            {
                form.ChangeGui();
                form.MoveAccounts = false;
                BeautifulDialog.Show("رسالة", "تم النقل بنجاح", DialogType.Success);
            }
        }

        /// <summary>
        /// Reads the target id from lbl_AccId; blank or non-numeric text such as "abc" fails with
        /// an error dialog.
        /// </summary>
        private bool TryGetParentId(out long parentId)
        {
            parentId = 0;
            string parentText = form.lbl_AccId.Text?.Trim() ?? "";

            if (!long.TryParse(parentText, out parentId))
            {
                ShowStatus("أدخل اسم الحساب", isError: true);
                return false;
            }

            // Text that parses to 0 but is not literally "0", such as "00" or "-0", is also
            // rejected.
            if (parentId == 0 && parentText != "0")
            {
                ShowStatus("أدخل اسم الحساب", isError: true);
                return false;
            }

            return true;
        }

        /// <summary>
        /// The first 12 hex characters of a hyphen-free GUID serve as a unique suffix.
        /// </summary>
        private static string ShortId() => Guid.NewGuid().ToString("N").Substring(0, 12);

        private static bool IsBackupName(string table)
            => !string.IsNullOrWhiteSpace(table) && table.Trim().StartsWith("_bak_", StringComparison.OrdinalIgnoreCase);

        /// <summary>
        /// Strips any number of leading "_bak_" prefixes and cuts the rest to 40 characters. It
        /// then adds "_" and the 12-character suffix, so a name is at most 58 characters, within
        /// MySQL's 64-character identifier limit; "accounts" becomes "_bak_accounts_" plus 12 hex
        /// characters.
        /// </summary>
        private static string MakeBackupTableName(string originalTable)
        {
            string t = (originalTable ?? "").Trim();
            while (t.StartsWith("_bak_", StringComparison.OrdinalIgnoreCase))
                t = t.Substring(5);

            if (t.Length > 40)
                t = t.Substring(0, 40);

            return "_bak_" + t + "_" + ShortId();
        }

        /// <summary>
        /// Identifiers cannot be parameters, so names are interpolated inside backticks. DROP comes
        /// first so a leftover table of the same name cannot make CREATE fail. LIKE copies
        /// structure and indexes, and INSERT SELECT copies the rows.
        /// </summary>
        private void CreateFullCopy(MySqlCommand cmd, string originalTable, string backupTable)
        {
            cmd.Parameters.Clear();
            cmd.CommandText = $@"
DROP TABLE IF EXISTS `{backupTable}`;
CREATE TABLE `{backupTable}` LIKE `{originalTable}`;
INSERT INTO `{backupTable}` SELECT * FROM `{originalTable}`;
";
            cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Empties the original table and refills it with every row of the copy.
        /// </summary>
        private void RestoreFullTable(MySqlCommand cmd, string originalTable, string backupTable)
        {
            cmd.Parameters.Clear();
            cmd.CommandText = $@"
TRUNCATE TABLE `{originalTable}`;
INSERT INTO `{originalTable}` SELECT * FROM `{backupTable}`;
";
            cmd.ExecuteNonQuery();
        }

        private void DropTable(MySqlCommand cmd, string table)
        {
            cmd.Parameters.Clear();
            cmd.CommandText = $"DROP TABLE IF EXISTS `{table}`;";
            cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Names are de-duplicated case-insensitively and blanks skipped; with none left no
        /// statement is sent. Otherwise it builds e.g. "LOCK TABLES `a` WRITE, `b` WRITE;".
        /// </summary>
        private void LockTablesWrite(MySqlCommand cmd, IEnumerable<string> tables)
        {
            var set = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            foreach (var t in tables)
            {
                string tt = (t ?? "").Trim();
                if (tt.Length == 0) continue;
                set.Add(tt);
            }
            if (set.Count == 0) return;

            StringBuilder sql = new StringBuilder("LOCK TABLES ");
            bool first = true;
            foreach (var t in set)
            {
                if (!first) sql.Append(", ");
                sql.Append("`" + t + "` WRITE");
                first = false;
            }
            sql.Append(";");

            cmd.Parameters.Clear();
            cmd.CommandText = sql.ToString();
            cmd.ExecuteNonQuery();
        }

        private void UnlockTables(MySqlCommand cmd)
        {
            cmd.Parameters.Clear();
            cmd.CommandText = "UNLOCK TABLES;";
            cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// The old id is the node's Name. Returns false after showing an error when the id cannot
        /// be made, the parent is full, no tables are found, or any SQL step throws.
        /// </summary>
        private bool TryMoveSingleNode_FullBackup(TreeNode node, long parentId, out string newId, out string oldAccId)
        {
            newId = "";
            oldAccId = node?.Name ?? "";
            MySqlCommand cmd = MySQLClass.cmd1;

            try
            {
                newId = Classes.Accounts.getNextIdOf(parentId.ToString());
                if (string.IsNullOrWhiteSpace(newId) || newId == "0")
                {
                    ShowStatus("تعذر توليد رقم حساب جديد", isError: true);
                    return false;
                }

                Classes.Accounts parentAcct = new Classes.Accounts();
                parentAcct.retreiveAccount(parentId.ToString(), "", null);
                // New ids must stay below 10^ChRange × (parentId + 1). For parent 11 with ChRange
                // 2, the limit is 100 × 12 = 1200, so 1199 passes and 1200 is reported as full. A
                // non-numeric newId makes long.Parse throw, which lands in the catch below.
                long maxForParent = (long)Math.Pow(10, parentAcct.ChRange);
                maxForParent *= parentId + 1;

                if (!(long.Parse(newId) < maxForParent))
                {
                    ShowStatus("الحساب المنقول إليه ممتلئ", isError: true);
                    return false;
                }
            }
            catch (Exception ex)
            {
                ShowStatus("خطأ في توليد رقم الحساب", isError: true);
                form.LogAccount("Error", "Move - NewId error", ex.ToString());
                return false;
            }

            // Each returned tuple is used below as (table, column) for a column holding an account
            // id.
            List<Tuple<string, string>> tableList = DBClass.ListTableNameList(
                "'AccountId','theAccountId','accid','DefParent','NoteAccountId','ResourceAcc'," +
                "'DefMoneyBox','DefDiscountOutBox','DefDiscountInBox','DefCheckOutBox','DefCheckInBox','DefBuyBox','BankAcc'," +
                "'DefSellBox','DefAccount','SDefAccount','FDefAccount','RBDefAccount','RSDefAccount','ItemAccountId','Acc1','Acc2','Acc3'," +
                "'DefCapitalAcc','DefMExchAcc','MinPriceList','notetitle'"
            );

            if (tableList == null || tableList.Count == 0)
            {
                ShowStatus("مشكلة في تحديد الجداول", isError: true);
                return false;
            }

            // itemslastprices and accounts are copied even when not listed. Tables already named
            // "_bak_" are skipped, so earlier copies are neither copied nor rewritten.
            var tablesToBackup = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            tablesToBackup.Add("itemslastprices");
            tablesToBackup.Add("accounts");

            foreach (var item in tableList)
            {
                string t = (item.Item1 ?? "").Trim();
                if (t.Length == 0) continue;
                if (IsBackupName(t)) continue;
                tablesToBackup.Add(t);
            }

            // Copy names are fixed up front so cleanup drops the same names. The created list
            // holds only tables whose copy finished, so a restore touches only those.
            var backups = new List<(string orig, string bak)>();
            foreach (var t in tablesToBackup)
                backups.Add((t, MakeBackupTableName(t)));
            var created = new List<(string orig, string bak)>();

            try
            {
                foreach (var b in backups)
                {
                    CreateFullCopy(cmd, b.orig, b.bak);
                    created.Add(b);
                }

                cmd.Parameters.Clear();
                cmd.Parameters.AddWithValue("@oldId", oldAccId);
                cmd.Parameters.AddWithValue("@newId", newId);

                // Where both ids have a row for the same item and unit, the new id's row is
                // deleted and the old one renamed. For example, if both hold item 5 unit 1, the
                // old account's prices survive under the new id.
                cmd.CommandText = $@"
                        DELETE t2
FROM itemslastprices t2
JOIN itemslastprices t1
  ON t2.theitemid = t1.theitemid
 AND t2.itemunit  = t1.itemunit
 AND t2.theaccountid = @newId
WHERE t1.theaccountid = @oldId;

UPDATE itemslastprices
SET theaccountid = @newId
WHERE theaccountid = @oldId;
                ";
                cmd.ExecuteNonQuery();

                foreach (var item in tableList)
                {
                    string theRefTableName = (item.Item1 ?? "").Trim();
                    string theRefFieldName = (item.Item2 ?? "").Trim();

                    if (theRefTableName.Length == 0 || theRefFieldName.Length == 0)
                        continue;

                    if (IsBackupName(theRefTableName))
                        continue;

                    // In the words table only rows with type 'Acc' are changed.
                    string extraWhere = theRefTableName.Equals("words", StringComparison.OrdinalIgnoreCase) ? " AND type='Acc' " : "";

                    cmd.Parameters.Clear();
                    cmd.Parameters.AddWithValue("@oldId", oldAccId);
                    cmd.Parameters.AddWithValue("@newId", newId);

                    cmd.CommandText = $"UPDATE `{theRefTableName}` SET `{theRefFieldName}`=@newId " +
                                      $"WHERE `{theRefFieldName}`=@oldId {extraWhere};";
                    cmd.ExecuteNonQuery();
                }

                // An empty resolved type falls back to the node's Tag.
                string accTypeId = ResolveAccountType(node, parentId);
                if (string.IsNullOrWhiteSpace(accTypeId))
                    accTypeId = node.Tag?.ToString() ?? "";

                // These run after the id rewrite, so the accounts row is addressed by newId.
                Functions.setval(cmd, "accounttype", accTypeId, "accounts", "accountid", newId, true);
                Functions.setval(cmd, "parentid", parentId.ToString(), "accounts", "accountid", newId, true);
                // Removing each pair from created as its copy is dropped means a throw partway
                // through restores only tables whose copy still exists.
                foreach (var b in backups)
                {
                    DropTable(cmd, b.bak);
                    created.Remove(b);
                }
                MarkNodeMoved(node);

                // Find searches all levels for nodes named after the parent id. The first match
                // gets a node named newId with text "newId name" and the old node's Tag; "1101
                // Cash" moved with new id 1205 shows as "1205 Cash".
                TreeNode[] nodes = GlobalVars.AccountsTree.Nodes.Find(parentId.ToString(), true);
                if (nodes != null && nodes.Length > 0)
                {
                    string newNodeText = newId + " " + GetAccountNameFromNodeText(node.Text);
                    TreeNode newTreeNode = nodes[0].Nodes.Add(newId, newNodeText);
                    newTreeNode.Tag = node.Tag?.ToString() ?? "";
                    MarkNodeMoved(newTreeNode);
                }

                // The old node is removed only after the tree and grid are updated.
                UpdateGridAccountId(oldAccId, newId);
                node.Remove();
                return true;
            }
            catch (Exception ex)
            {
                // A throw while restoring stops the remaining restores and is logged, leaving
                // restored false.
                bool restored = false;
                try
                {
                    foreach (var b in created)
                        RestoreFullTable(cmd, b.orig, b.bak);
                    restored = true;
                }
                catch (Exception ex2)
                {
                    form.LogAccount("Error", "Restore Full Failed", ex2.ToString());
                }
                finally
                {
                    // The copies are dropped after a failed move only when every restore
                    // succeeded, so a failed restore keeps them to recover from.
                    foreach (var b in backups)
                    {
                        if (!restored) break;
                        try
                        {
                            // A failed drop is ignored so the remaining copies are still dropped.
                            DropTable(cmd, b.bak);
                        }
                        catch { }
                    }
                }

                ShowStatus("حدث خطأ أثناء نقل الحساب وتمت استعادة الجداول", isError: true);
                form.LogAccount("Error", "Move FullBackup Failed", ex.ToString());
                MessageBox.Show(ex.Message);
                return false;
            }
        }

        /// <summary>
        /// A Tag of "2" is kept as is. Otherwise the type is the accounttypeid in accounttypes
        /// whose defparent is the new parent, and when that is blank the Tag is used.
        /// </summary>
        private string ResolveAccountType(TreeNode node, long parentId)
        {
            string accType = node.Tag?.ToString() ?? "";
            if (accType == "2")
                return accType;

            string accountType = Functions.GetVal("accounttypeid", "accounttypes", "defparent", parentId.ToString());
            return string.IsNullOrWhiteSpace(accountType) ? accType : accountType;
        }

        /// <summary>
        /// Compares column 0 as a string by ordinal equality; non-string cell values become null
        /// and never match. Only the first matching row is changed.
        /// </summary>
        private void UpdateGridAccountId(string oldId, string newId)
        {
            for (int r = 0; r < form.dgv_Accounts.Rows.Count; r++)
            {
                if (string.Equals(form.dgv_Accounts[0, r].Value as string, oldId, StringComparison.Ordinal))
                {
                    form.dgv_Accounts.Rows[r].Cells[0].Value = newId;
                    return;
                }
            }
        }

        /// <summary>
        /// "1101 Cash Box" gives "Cash Box"; text with no space, or ending right after its first
        /// space such as "1101 ", comes back whole.
        /// </summary>
        private static string GetAccountNameFromNodeText(string text)
        {
            if (string.IsNullOrEmpty(text))
                return "";

            int idx = text.IndexOf(' ');
            return (idx >= 0 && idx + 1 < text.Length) ? text.Substring(idx + 1) : text;
        }

        /// <summary>
        /// Green background with white text marks a node as moved; a null node is ignored.
        /// </summary>
        private void MarkNodeMoved(TreeNode node)
        {
            if (node == null)
                return;

            node.BackColor = Color.Green;
            node.ForeColor = Color.White;
        }

        /// <summary>
        /// Shows an error dialog when isError is set, otherwise a success dialog with the same
        /// message.
        /// </summary>
        private void ShowStatus(string msg, bool isError = false)
        {
            if (isError)
                BeautifulDialog.ShowError("خطأ", msg);
            else
                BeautifulDialog.Show("رسالة", msg, DialogType.Success);
        }
    }
}
