using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SelveLor.Classes;
using SelveLor.Global;
using SelveLor.Style;
using SelveLor.Welcome;

namespace SelveLor.Items.ItemShoesColorMap
{
    /// <summary>
    /// The barcodes of a shoe item's colours and sizes (باركودات, MainForm's "ItemsShoesColorMap" + the
    /// item; table ItemsShoesMap, Classes.ItemsShoesMap): a row for each barcode with its colour and size
    /// numbers, which the invoices read when the barcode is scanned (ItemsShoesMap.GetItemsMap). Saving
    /// keeps the rows of the list as the item's barcodes; a barcode that another item holds is refused.
    /// </summary>
    public class ItemShoesColorMap : Form
    {
        public Panel PP = new Panel { Name = "PP", Dock = DockStyle.Fill, RightToLeft = RightToLeft.Yes };
        readonly Panel P1 = new Panel { Name = "P1" };
        readonly TextBox txt_Item = new TextBox { Name = "txt_Item" };
        readonly Label lbl_ItemId = new Label { Name = "lbl_ItemId", Visible = false };
        readonly DataGridView dgv = new DataGridView { Name = "dgv", AllowUserToAddRows = true, AllowUserToDeleteRows = true };
        readonly CustomButton btn_Save = new CustomButton { Name = "btn_Save", Icon = Properties.Resources.FunSave };
        readonly CustomButton btn_Back = new CustomButton { Name = "btn_Back", Icon = Properties.Resources.FunBack };

        public ItemShoesColorMap(string itemId)
        {
            PP.BackColor = ControlsStyle.getColor(0, 0);
            P1.Bounds = new Rectangle(20, 20, 850, 60);
            ControlsStyle.PanelBackground(P1, 1, 4);
            P1.Controls.Add(new Label { Text = Functions.getLangStr("ItemName", ""), Bounds = new Rectangle(730, 18, 110, 25), ForeColor = Color.White, Font = ControlsStyle.coconFont[3] });
            txt_Item.Bounds = new Rectangle(440, 15, 280, 30);
            txt_Item.Font = ControlsStyle.coconFont[4];
            P1.Controls.AddRange(new Control[] { txt_Item, lbl_ItemId });
            dgv.Bounds = new Rectangle(20, 90, 850, 385);
            ControlsStyle.FormatDgv(dgv, true, true, false, true, 1, false, RightToLeft.Yes);
            dgv.ReadOnly = false;
            dgv.Columns.Add("Barcode", Functions.getLangStr("Barcode", ""));
            dgv.Columns.Add("Color", "اللون");
            dgv.Columns.Add("Size", "المقاس");
            btn_Save.labelText = Functions.getLangStr("Save", "");
            btn_Back.labelText = Functions.getLangStr("Back", "");
            PP.Controls.AddRange(new Control[] { P1, dgv, btn_Save, btn_Back });
            ControlsStyle.ArrangeButtons(870, 488, 20, btn_Save, btn_Back);
            new A_Searcher(P1, PP, txt_Item, lbl_ItemId, lbl_ItemId, dgv, "item");
            lbl_ItemId.TextChanged += (s, e) => Fill();
            btn_Save.Click += (s, e) => Save();
            btn_Back.Click += (s, e) => StartForm.myHome.TabClose(false);
            lbl_ItemId.Text = itemId ?? "";
            txt_Item.Text = Classes.Items.retreiveItemString(lbl_ItemId.Text);
        }

        void Fill()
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
                ControlsStyle.StatusBarStyle(PP, error, true, 20, 850, 60, 488, 2000);
                return;
            }
            ItemsShoesMap.delete(lbl_ItemId.Text);
            rows.ForEach(r => r.insert());
            ControlsStyle.StatusBarStyle(PP, "تم الحفظ", false, 20, 850, 60, 488, 2000);
            Fill();
        }
    }
}
