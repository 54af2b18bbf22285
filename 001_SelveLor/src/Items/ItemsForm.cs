/*
 * Builds an items list and an item card entirely in code. P1 holds the search box and the grid,
 * and P2 holds the card fields. Typing in the search box reloads the grid through Search, and
 * clicking a row loads that item into the card through ShowItem. ShowItem is the one place that
 * sets the item field, and a null item means the card is for a new item. Save checks the card,
 * inserts or updates, then reruns Search and ShowItem so that grid and card match what was stored.
 * Delete refuses items that hold others and asks for confirmation first.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SelveLor.Classes;
using SelveLor.Global;
using SelveLor.Style;
using SelveLor.Welcome;

namespace SelveLor.Items
{
    /// <summary>
    /// The older items' screen (MainForm opens it for "ItemsOld"): the list of the items, searched
    /// (Items.itemsSearcher), beside the card of one (its number, name, barcode, type, category, cost and
    /// note) that adds it under its category with the next number (Items.IsFullTree), saves it, or
    /// deletes it (for good when no invoice or order names it, else marked deleted). itemId opens that
    /// item's card.
    /// </summary>
    public class ItemsForm : Form
    {
        public Panel PP = new Panel { Name = "PP", Dock = DockStyle.Fill, RightToLeft = RightToLeft.Yes };
        readonly Panel P1 = new Panel { Name = "P1" }, P2 = new Panel { Name = "P2" };
        readonly TextBox txt_Search = new TextBox { Name = "txt_Search" };
        readonly DataGridView dgv = new DataGridView { Name = "dgv", ReadOnly = true, AllowUserToAddRows = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect };
        readonly TextBox txt_ItemId = new TextBox { Name = "txt_ItemId", ReadOnly = true }, txt_ItemName = new TextBox { Name = "txt_ItemName" },
            txt_Barcode = new TextBox { Name = "txt_Barcode" }, txt_Parent = new TextBox { Name = "txt_Parent" },
            txt_Cost = new TextBox { Name = "txt_Cost" }, txt_Note = new TextBox { Name = "txt_Note" };
        /// <summary>
        /// This hidden label carries the chosen category's number, while txt_Parent shows only its
        /// name.
        /// </summary>
        readonly Label lbl_ParentId = new Label { Name = "lbl_ParentId", Visible = false };
        readonly ComboBox cmb_Type = new ComboBox { Name = "cmb_Type", DropDownStyle = ComboBoxStyle.DropDownList };
        readonly CustomButton btn_New = new CustomButton { Name = "btn_New", Icon = Properties.Resources.FunNew };
        readonly CustomButton btn_Save = new CustomButton { Name = "btn_Save", Icon = Properties.Resources.FunSave };
        readonly CustomButton btn_Delete = new CustomButton { Name = "btn_Delete", Icon = Properties.Resources.DeleteIco };
        readonly CustomButton btn_Back = new CustomButton { Name = "btn_Back", Icon = Properties.Resources.FunBack };
        /// <summary>
        /// A null value means the card describes a new item, so Save inserts; otherwise Save
        /// updates this object.
        /// </summary>
        Classes.Items item;
        /// <summary>
        /// The searcher is kept as a field so that ShowItem can hide its list after writing a
        /// category into the box.
        /// </summary>
        readonly A_Searcher parentSearcher;

        public ItemsForm(string itemId)
        {
            PP.BackColor = ControlsStyle.getColor(0, 0);
            P1.Bounds = new Rectangle(20, 20, 440, 455);
            P2.Bounds = new Rectangle(480, 20, 390, 455);
            ControlsStyle.PanelBackground(P1, 1, 4);
            ControlsStyle.PanelBackground(P2, 1, 4);
            txt_Search.Bounds = new Rectangle(10, 10, 300, 30);
            P1.Controls.Add(Caption(Functions.getLangStr("searchWords", ""), 320, 12));
            dgv.Bounds = new Rectangle(10, 50, 420, 395);
            P1.Controls.AddRange(new Control[] { txt_Search, dgv });
            ControlsStyle.FormatDgv(dgv, true, false, false, true, 1, false, RightToLeft.Yes);
            // The fields are stacked 45 pixels apart from y = 15, so the seventh field starts at
            // 15 + 6 × 45 = 285.
            int y = 15;
            foreach (var field in new (string, Control)[] { ("ItemId", txt_ItemId), ("ItemName", txt_ItemName), ("Barcode", txt_Barcode),
                ("Type", cmb_Type), ("Category", txt_Parent), ("Cost", txt_Cost), ("Note", txt_Note) })
            {
                P2.Controls.Add(Caption(Functions.getLangStr(field.Item1, ""), 250, y + 2));
                field.Item2.Bounds = new Rectangle(10, y, 230, 30);
                field.Item2.Font = ControlsStyle.coconFont[4];
                P2.Controls.Add(field.Item2);
                y += 45;
            }
            P2.Controls.Add(lbl_ParentId);
            cmb_Type.DisplayMember = "ItemTypeString";
            cmb_Type.ValueMember = "ItemTypeId";
            // Both sources are projected to ItemTypeId and ItemTypeString, so SelectedValue is
            // always the type id string that Save stores.
            cmb_Type.DataSource = Vars.ITQAN2024 ? ItemsTypes24.AllItemsType().Select(t => new { t.ItemTypeId, t.ItemTypeString }).ToList()
                : ItemsTypes.AllItemsType().Select(t => new { t.ItemTypeId, t.ItemTypeString }).ToList();
            parentSearcher = new A_Searcher(P2, PP, txt_Parent, lbl_ParentId, lbl_ParentId, txt_Cost, "ItemParent");
            btn_New.labelText = Functions.getLangStr("New", "");
            btn_Save.labelText = Functions.getLangStr("Save", "");
            btn_Delete.labelText = Functions.getLangStr("Delete", "");
            btn_Back.labelText = Functions.getLangStr("Back", "");
            PP.Controls.AddRange(new Control[] { P1, P2, btn_New, btn_Save, btn_Delete, btn_Back });
            ControlsStyle.ArrangeButtons(870, 488, 20, btn_Save, btn_New, btn_Delete, btn_Back);
            btn_New.Click += (s, e) => ShowItem(null);
            btn_Save.Click += (s, e) => Save();
            btn_Delete.Click += (s, e) => Delete();
            btn_Back.Click += (s, e) => StartForm.myHome.TabClose(false);
            txt_Search.TextChanged += (s, e) => Search();
            // Header clicks give a RowIndex of -1 and are ignored. Cell 0 of a row is taken as the
            // item number to load.
            dgv.CellClick += (s, e) => { if (e.RowIndex >= 0) ShowItem(Classes.Items.retreiveItem(dgv.Rows[e.RowIndex].Cells[0].Value.ToString())); };
            Search();
            // The grid is filled before the card, so the item asked for is shown beside a full
            // list.
            ShowItem(Classes.Items.retreiveItem(itemId));
        }

        static Label Caption(string text, int x, int y) =>
            new Label { Text = text, Bounds = new Rectangle(x, y, 120, 25), ForeColor = Color.White, Font = ControlsStyle.coconFont[3] };

        void Search()
        {
            // Every keystroke runs a new query, with the same fixed arguments each time.
            dgv.DataSource = Classes.Items.itemsSearcher(txt_Search.Text, 50, false, true, "Y");
        }

        /// <summary>The card of the item, or an empty card for a new one (in the root, or the category of the last shown).</summary>
        void ShowItem(Classes.Items shown)
        {
            item = shown;
            txt_ItemId.Text = shown?.ItemId ?? "";
            txt_ItemName.Text = shown?.ItemString ?? "";
            txt_Barcode.Text = shown?.Barcode ?? "";
            txt_Cost.Text = shown == null ? "" : shown.ItemCost.ToString();
            txt_Note.Text = shown?.ItemNote ?? "";
            // A new card keeps the category of the last item shown, and falls back to the root "0"
            // only when no category was ever set. For example, after showing an item in category
            // 12, pressing New keeps 12, so the next item goes under the same category.
            if (shown != null || lbl_ParentId.Text == "")
            {
                string parent = shown?.ItemParent ?? "0";
                txt_Parent.Text = Classes.Items.retreiveItemString(parent);
                // The category is written in its box, not chosen: its searcher's list is not left over the fields below.
                parentSearcher.HideLPanel();
                lbl_ParentId.Text = parent;
            }
            // For a new card the type combo keeps its last selection.
            if (shown != null) cmb_Type.SelectedValue = shown.ItemType ?? "";
            txt_ItemName.Focus();
        }

        void Save()
        {
            string error = null, newId = "";
            // The checks run in order and only the first failure is reported. The duplicate-name
            // check and the full-category check apply only to new items, and IsFullTree also gives
            // the new item's number through newId; an empty newId counts as a full category.
            if (txt_ItemName.Text.Trim() == "") error = "أدخل اسم الصنف";
            else if (cmb_Type.SelectedValue == null) error = "اختر نوع الصنف";
            else if (item == null && Classes.Items.retreiveItemId(txt_ItemName.Text.Trim()) != "") error = "اسم الصنف موجود سابقا";
            else if (item == null && (Classes.Items.IsFullTree(lbl_ParentId.Text, out newId) || newId == ""))
                error = "لا يمكن اضافة اصناف اضافية في هذه الفئة لانها ممتلئة";
            // A blank cost box saves a cost of 0; text that is not a number is refused.
            double cost = 0;
            if (error == null && txt_Cost.Text.Trim() != "" && !double.TryParse(txt_Cost.Text, out cost)) error = "أدخل التكلفة";
            if (error != null)
            {
                ControlsStyle.StatusBarStyle(PP, error, true, 20, 850, 60, 488, 2000);
                return;
            }
            // A new item takes the number found by IsFullTree and store 1; an existing item keeps
            // its own number and store.
            Classes.Items it = item ?? new Classes.Items { ItemId = newId, ItemDefStore = 1 };
            it.ItemString = txt_ItemName.Text.Trim();
            it.Barcode = txt_Barcode.Text.Trim();
            it.ItemType = cmb_Type.SelectedValue.ToString();
            it.ItemCost = cost;
            it.ItemNote = txt_Note.Text;
            // Only a new item gets a category, so editing never moves an item to another category.
            if (item == null) it.ItemParent = lbl_ParentId.Text;
            // A category saved with no chain range gets 4, the same default that the range combo
            // in ItemsNew starts with.
            if (it.ItemType == "c_cont" && it.ChRange == 0) it.ChRange = 4;
            // insert and update report success as a boolean. On failure the card keeps its text so
            // the user can try again.
            if (!(item == null ? it.insert() : it.update()))
            {
                ControlsStyle.StatusBarStyle(PP, "لم يحفظ الصنف", true, 20, 850, 60, 488, 2000);
                return;
            }
            ControlsStyle.StatusBarStyle(PP, "تم الحفظ", false, 20, 850, 60, 488, 2000);
            Search();
            // Showing the saved object makes item non-null, so the next Save updates the item
            // instead of inserting it a second time.
            ShowItem(it);
        }

        /// <summary>Deletes the shown item: not one that holds others; for good when no invoice or order names it.</summary>
        void Delete()
        {
            // With no item shown, or when Vars.DisplayApp is set, pressing Delete does nothing.
            if (item == null || Vars.DisplayApp) return;
            if (Classes.Items.hasChildren(item.ItemId))
            {
                ControlsStyle.StatusBarStyle(PP, Functions.getLangStr("ErrorDelete", "") + " " + Functions.getLangStr("ContainsData", ""), true, 20, 850, 60, 488, 2000);
                return;
            }
            if (!ScreenMessages.GetPanel(Functions.getLangStr("ConfirmDeletion", ""), Functions.getLangStr("DoYouReallyWantToDelete", ""), true, true))
                return;
            // IsItemCanEdit decides the kind of delete: when it is true the row is removed for
            // good, otherwise the item is only marked deleted.
            if (Classes.Items.IsItemCanEdit(item.ItemId)) Classes.Items.Permenantdelete(item.ItemId);
            else Classes.Items.Temporarydelete(item.ItemId);
            Search();
            // After the delete the card is cleared for a new item in the same category.
            ShowItem(null);
        }
    }
}
