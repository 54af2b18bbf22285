using System.Linq;
using System.Windows.Forms;
using SelveLor.Classes;
using SelveLor.Global;

namespace SelveLor.Items.ItemShoesColorMap
{
    /// <summary>
    /// The barcodes of a shoe item's colours and sizes (باركودات, MainForm's "ItemsShoesColorMap" + the
    /// item; table ItemsShoesMap, Classes.ItemsShoesMap): a row for each barcode with its colour and size
    /// numbers, which the invoices read when the barcode is scanned (ItemsShoesMap.GetItemsMap). Saving
    /// keeps the rows of the list as the item's barcodes; a barcode that another item holds is refused.
    /// </summary>
    public class ItemShoesColorMap : Style.PlainScreen
    {
        readonly Label lbl_ItemId;

        public ItemShoesColorMap(string itemId) : base("", 1)
        {
            lbl_ItemId = Account("ItemId", Functions.getLangStr("ItemName", ""), "item");
            dgv.ReadOnly = false;
            dgv.AllowUserToAddRows = dgv.AllowUserToDeleteRows = true;
            dgv.Columns.Add("Barcode", Functions.getLangStr("Barcode", ""));
            dgv.Columns.Add("Color", "اللون");
            dgv.Columns.Add("Size", "المقاس");
            lbl_ItemId.TextChanged += (s, e) => ShowRows();
            Button("btn_Save", Functions.getLangStr("Save", ""), Properties.Resources.FunSave, Save);
            BackButton(Functions.getLangStr("Back", ""));
            SetAccount(lbl_ItemId, itemId, Classes.Items.retreiveItemString(itemId ?? ""));
        }

        void ShowRows()
        {
            dgv.Rows.Clear();
            foreach (ItemsShoesMap map in ItemsShoesMap.retreiveItemsShoesMap(lbl_ItemId.Text))
                dgv.Rows.Add(map.Barcode, map.Color, map.Size);
        }

        void Save()
        {
            dgv.EndEdit();
            var rows = dgv.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow && (r.Cells[0].Value?.ToString() ?? "").Trim() != "")
                .Select(r => new ItemsShoesMap { Barcode = r.Cells[0].Value.ToString().Trim(), RefItemId = lbl_ItemId.Text,
                    Color = int.TryParse(r.Cells[1].Value?.ToString(), out int c) ? c : -1, Size = int.TryParse(r.Cells[2].Value?.ToString(), out int z) ? z : -1 }).ToList();
            string error = lbl_ItemId.Text == "" ? "اختر الصنف"
                : rows.GroupBy(r => r.Barcode).Any(g => g.Count() > 1) ? "باركود مكرر"
                : rows.Where(r => r.Color < 0 || r.Size < 0).Select(r => "أدخل لون ومقاس الباركود " + r.Barcode).FirstOrDefault()
                ?? rows.Select(r => ItemsShoesMap.GetItemsMap(r.Barcode)).Where(m => m != null && m.RefItemId != lbl_ItemId.Text && rows.Any(r => r.Barcode == m.Barcode))
                    .Select(m => "الباركود " + m.Barcode + " لصنف آخر").FirstOrDefault();
            if (error != null)
            {
                Message(error);
                return;
            }
            ItemsShoesMap.delete(lbl_ItemId.Text);
            rows.ForEach(r => r.insert());
            Message("تم الحفظ", false);
            ShowRows();
        }
    }
}
