/*
 * Keeps the twin list of one item. Choosing the item in lbl_ItemId refills the grid through
 * ShowRows. Add stores a pair in both directions, and Delete removes the chosen row together with
 * its reverse row. Each ItemsPairs row has an owner (ItemId) and a twin (theItemId), and
 * AllItemsPairs returns the rows owned by one item number.
 */
using System.Data;
using System.Linq;
using System.Windows.Forms;
using SelveLor.Classes;
using SelveLor.Global;

namespace SelveLor.Items.ItemPairs
{
    /// <summary>
    /// The twin items (التوأمة, table itemspairs, Classes.ItemsPairs): an item's twins take the prices
    /// that its card saves (option Update-Item-Pairs). A twin is paired both ways, so that either
    /// card's prices reach the other; taking it off the list unpairs both.
    /// </summary>
    public class ItemPairs : Style.PlainScreen
    {
        /// <summary>
        /// Both labels are filled by the Account search fields, and their Text is an item number,
        /// not a name.
        /// </summary>
        readonly Label lbl_ItemId, lbl_PairId;

        public ItemPairs() : base("", 1)
        {
            lbl_ItemId = Account("ItemId", Functions.getLangStr("ItemName", ""), "item");
            lbl_PairId = Account("PairId", "الصنف التوأم", "item");
            // Every change of the chosen item reloads the grid, so the list always belongs to the
            // item shown.
            lbl_ItemId.TextChanged += (s, e) => ShowRows();
            Button("btn_Add", Functions.getLangStr("Add", ""), Properties.Resources.FunNew, Add);
            Button("btn_Delete", Functions.getLangStr("Delete", ""), Properties.Resources.DeleteIco, Delete);
            BackButton(Functions.getLangStr("Back", ""));
        }

        /// <summary>The twins of the chosen item.</summary>
        void ShowRows()
        {
            // Column 0 is the pair row's id and column 1 the twin's number, and Delete reads the
            // cells by these positions, so the column order must not change.
            DataTable dt = new DataTable();
            dt.Columns.Add("Id", typeof(long));
            dt.Columns.Add(Functions.getLangStr("ItemId", ""));
            dt.Columns.Add(Functions.getLangStr("ItemName", ""));
            foreach (ItemsPairs pair in ItemsPairs.AllItemsPairs(lbl_ItemId.Text))
                dt.Rows.Add(pair.Id, pair.theItemId, Classes.Items.retreiveItemString(pair.theItemId));
            Fill(dt, "Id");
        }

        void Add()
        {
            string item = lbl_ItemId.Text, twin = lbl_PairId.Text;
            // Empty or identical choices are checked first and duplicates second. For example,
            // item "101" with twin "101" is refused before any lookup runs.
            string error = item == "" || twin == "" || item == twin ? "اختر الصنف وتوأمه"
                : ItemsPairs.AllItemsPairs(item).Any(p => p.theItemId == twin) ? "الصنف التوأم موجود سابقا" : null;
            if (error != null)
            {
                Message(error);
                return;
            }
            new ItemsPairs { ItemId = item, theItemId = twin }.insert();
            // The reverse row is inserted only when it is missing, so pairing B with A after A
            // with B adds no second copy.
            if (!ItemsPairs.AllItemsPairs(twin).Any(p => p.theItemId == item))
                new ItemsPairs { ItemId = twin, theItemId = item }.insert();
            // Only the twin box is cleared; the item stays chosen, so further twins can be added
            // in a row.
            P1.Controls["txt_PairId"].Text = "";
            ShowRows();
        }

        void Delete()
        {
            if (dgv.CurrentRow == null) return;
            // The twin's number is read before its row is deleted, because the reverse row is
            // found through it.
            string twin = dgv.CurrentRow.Cells[1].Value.ToString();
            new ItemsPairs().DeleteById(dgv.CurrentRow.Cells[0].Value.ToString());
            // The reverse row may be absent, and then only the chosen row is removed.
            ItemsPairs back = ItemsPairs.AllItemsPairs(twin).FirstOrDefault(p => p.theItemId == lbl_ItemId.Text);
            if (back != null) back.DeleteById(back.Id.ToString());
            ShowRows();
        }
    }
}
