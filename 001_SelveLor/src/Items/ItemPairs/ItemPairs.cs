using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SelveLor.Classes;
using SelveLor.Global;
using SelveLor.Style;
using SelveLor.Welcome;

namespace SelveLor.Items.ItemPairs
{
    /// <summary>
    /// The twin items (التوأمة, table itemspairs, Classes.ItemsPairs): an item's twins take the prices
    /// that its card saves (option Update-Item-Pairs). A twin is paired both ways, so that either
    /// card's prices reach the other; taking it off the list unpairs both.
    /// </summary>
    public class ItemPairs : Form
    {
        public Panel PP = new Panel { Name = "PP", Dock = DockStyle.Fill, RightToLeft = RightToLeft.Yes };
        readonly Panel P1 = new Panel { Name = "P1" };
        readonly TextBox txt_Item = new TextBox { Name = "txt_Item" }, txt_Pair = new TextBox { Name = "txt_Pair" };
        readonly Label lbl_ItemId = new Label { Name = "lbl_ItemId", Visible = false }, lbl_PairId = new Label { Name = "lbl_PairId", Visible = false };
        readonly DataGridView dgv = new DataGridView { Name = "dgv", ReadOnly = true, AllowUserToAddRows = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect };
        readonly CustomButton btn_Add = new CustomButton { Name = "btn_Add", Icon = Properties.Resources.FunNew };
        readonly CustomButton btn_Delete = new CustomButton { Name = "btn_Delete", Icon = Properties.Resources.DeleteIco };
        readonly CustomButton btn_Back = new CustomButton { Name = "btn_Back", Icon = Properties.Resources.FunBack };

        public ItemPairs()
        {
            PP.BackColor = ControlsStyle.getColor(0, 0);
            P1.Bounds = new Rectangle(20, 20, 850, 60);
            ControlsStyle.PanelBackground(P1, 1, 4);
            P1.Controls.Add(new Label { Text = Functions.getLangStr("ItemName", ""), Bounds = new Rectangle(730, 18, 110, 25), ForeColor = Color.White, Font = ControlsStyle.coconFont[3] });
            P1.Controls.Add(new Label { Text = "الصنف التوأم", Bounds = new Rectangle(310, 18, 110, 25), ForeColor = Color.White, Font = ControlsStyle.coconFont[3] });
            txt_Item.Bounds = new Rectangle(440, 15, 280, 30);
            txt_Pair.Bounds = new Rectangle(20, 15, 280, 30);
            txt_Item.Font = txt_Pair.Font = ControlsStyle.coconFont[4];
            P1.Controls.AddRange(new Control[] { txt_Item, txt_Pair, lbl_ItemId, lbl_PairId });
            dgv.Bounds = new Rectangle(20, 90, 850, 385);
            ControlsStyle.FormatDgv(dgv, true, false, false, true, 1, false, RightToLeft.Yes);
            btn_Add.labelText = Functions.getLangStr("Add", "");
            btn_Delete.labelText = Functions.getLangStr("Delete", "");
            btn_Back.labelText = Functions.getLangStr("Back", "");
            PP.Controls.AddRange(new Control[] { P1, dgv, btn_Add, btn_Delete, btn_Back });
            ControlsStyle.ArrangeButtons(870, 488, 20, btn_Add, btn_Delete, btn_Back);
            new A_Searcher(P1, PP, txt_Item, lbl_ItemId, lbl_ItemId, txt_Pair, "item");
            new A_Searcher(P1, PP, txt_Pair, lbl_PairId, lbl_PairId, btn_Add, "item");
            lbl_ItemId.TextChanged += (s, e) => Fill();
            dgv.DataBindingComplete += (s, e) => dgv.Columns[0].Visible = false;
            btn_Add.Click += (s, e) => Add();
            btn_Delete.Click += (s, e) => Delete();
            btn_Back.Click += (s, e) => StartForm.myHome.TabClose(false);
        }

        /// <summary>The twins of the chosen item.</summary>
        void Fill()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("Id", typeof(long));
            dt.Columns.Add(Functions.getLangStr("ItemId", ""));
            dt.Columns.Add(Functions.getLangStr("ItemName", ""));
            foreach (ItemsPairs pair in ItemsPairs.AllItemsPairs(lbl_ItemId.Text))
                dt.Rows.Add(pair.Id, pair.theItemId, Classes.Items.retreiveItemString(pair.theItemId));
            dgv.DataSource = dt;
        }

        void Add()
        {
            string item = lbl_ItemId.Text, twin = lbl_PairId.Text;
            if (item == "" || twin == "" || item == twin)
            {
                ControlsStyle.StatusBarStyle(PP, "اختر الصنف وتوأمه", true, 20, 850, 60, 488, 2000);
                return;
            }
            if (ItemsPairs.AllItemsPairs(item).Any(p => p.theItemId == twin))
            {
                ControlsStyle.StatusBarStyle(PP, "الصنف التوأم موجود سابقا", true, 20, 850, 60, 488, 2000);
                return;
            }
            new ItemsPairs { ItemId = item, theItemId = twin }.insert();
            if (!ItemsPairs.AllItemsPairs(twin).Any(p => p.theItemId == item))
                new ItemsPairs { ItemId = twin, theItemId = item }.insert();
            txt_Pair.Text = "";
            Fill();
        }

        void Delete()
        {
            if (dgv.CurrentRow == null) return;
            string twin = dgv.CurrentRow.Cells[1].Value.ToString();
            new ItemsPairs().DeleteById(dgv.CurrentRow.Cells[0].Value.ToString());
            ItemsPairs back = ItemsPairs.AllItemsPairs(twin).FirstOrDefault(p => p.theItemId == lbl_ItemId.Text);
            if (back != null) back.DeleteById(back.Id.ToString());
            Fill();
        }
    }
}
