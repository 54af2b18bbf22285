using System.Linq;
using System.Windows.Forms;
using SelveLor.Classes;
using SelveLor.Style;

namespace SelveLor.Items.ItemControls
{
    /// <summary>
    /// A row of the item card's part-cost tab of a shoe item (P10, the scroller kind
    /// "ItemShoesStages"): a stage of its making (itemshoesstages), its cost and the parts that the
    /// stage works on (MyItems, their numbers joined by ','), ticked in the list of the item's saved
    /// parts (itemshoes) that a click on the parts' box shows. Written for this port from the card,
    /// which saves getItemsShoesStages() of its rows.
    /// </summary>
    public class ItemShoesStagesControl : ItemCardRow
    {
        readonly ItemsShoesStages stage;
        public readonly TextBox txt_Stage = new TextBox(), txt_Cost = new TextBox(), txt_Items = new TextBox { ReadOnly = true };
        public readonly ContextMenuStrip PartsMenu = new ContextMenuStrip { RightToLeft = RightToLeft.Yes };

        public ItemShoesStagesControl(int lbl, Panel P2, ItemsShoesStages stage) : base(lbl, 4)
        {
            this.stage = stage ?? new ItemsShoesStages();
            if (stage != null)
            {
                txt_Stage.Text = stage.StageName;
                txt_Cost.Text = stage.Cost.ToString();
            }
            ControlsStyle.TextBox_Effects(txt_Cost, "2");
            ShowParts(this.stage.MyItems.Split(',').Where(id => id != ""));
            txt_Items.Click += (s, e) =>
            {
                string[] ticked = MyItems();
                PartsMenu.Items.Clear();
                foreach (ItemsShoes part in ItemsShoes.retreiveItemsShoes(this.stage.RefItemId))
                {
                    var tick = new ToolStripMenuItem(Classes.Items.retreiveItemString(part.theItemId)) { Name = part.theItemId, CheckOnClick = true, Checked = ticked.Contains(part.theItemId) };
                    tick.CheckedChanged += (s1, e1) => ShowParts(PartsMenu.Items.OfType<ToolStripMenuItem>().Where(i => i.Checked).Select(i => i.Name));
                    PartsMenu.Items.Add(tick);
                }
                PartsMenu.Show(txt_Items, 0, txt_Items.Height);
            };
            Columns(txt_Stage, txt_Cost, txt_Items);
        }

        string[] MyItems() => ((string)txt_Items.Tag ?? "").Split(',').Where(id => id != "").ToArray();

        /// <summary>The parts' names in the box, their numbers in its Tag.</summary>
        private void ShowParts(System.Collections.Generic.IEnumerable<string> ids)
        {
            txt_Items.Tag = string.Join(",", ids);
            txt_Items.Text = string.Join(" , ", MyItems().Select(id => Classes.Items.retreiveItemString(id)));
        }

        /// <summary>The stage as the row shows it (ID 0 for a stage not saved yet).</summary>
        public ItemsShoesStages getItemsShoesStages()
        {
            stage.StageName = txt_Stage.Text.Trim();
            stage.Cost = Number(txt_Cost);
            stage.MyItems = string.Join(",", MyItems());
            return stage;
        }
    }
}
