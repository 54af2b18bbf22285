using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SelveLor.Classes;
using SelveLor.Style;

namespace SelveLor.Items.ItemControls
{
    /// <summary>
    /// What the item card's rows of its recipe, gathering, accessory, shoe-stage and store tabs share:
    /// the row's number, the item chosen by its name (A_Searcher) with its number, and the row's boxes
    /// in the columns of the tab's header (headerColumns equal columns from the right, as the card's
    /// layout draws them). Written for this port from the card.
    /// </summary>
    public class ItemCardRow : UserControl
    {
        public readonly Label lbl_Number = new Label(), lbl_ItemId = new Label();
        public readonly TextBox txt_ItemStr = new TextBox();
        readonly int headerColumns;
        Control[] columns = new Control[0];

        protected ItemCardRow(int lbl, int headerColumns)
        {
            this.headerColumns = headerColumns;
            Height = 35;
            BackColor = lbl % 2 == 0 ? Color.White : Color.WhiteSmoke;
            lbl_Number.Text = (lbl + 1).ToString();
            lbl_Number.TextAlign = lbl_ItemId.TextAlign = ContentAlignment.MiddleCenter;
            Controls.Add(lbl_Number);
            Resize += (s, e) => Arrange();
        }

        /// <summary>The row's controls, from the right.</summary>
        protected void Columns(params Control[] columns)
        {
            this.columns = columns;
            Controls.AddRange(columns.Where(c => c != null).ToArray());
            Arrange();
        }

        /// <summary>The item column: itemId's name in txt_ItemStr, the item that the user chooses there in lbl_ItemId; next takes the focus then.</summary>
        protected void PickItem(Panel P2, string itemId, Control next)
        {
            lbl_ItemId.Text = itemId ?? "";
            if (lbl_ItemId.Text != "")
                txt_ItemStr.Text = Classes.Items.retreiveItemString(lbl_ItemId.Text);
            // The list of items shows over the whole tab (the rows' panel holds only four rows).
            new A_Searcher(this, P2.Parent ?? P2, txt_ItemStr, lbl_ItemId, lbl_ItemId, next, "Item", 4, 4, 0, false, false, true, false);
        }

        private void Arrange()
        {
            int right = Width - 4, width = (right - 4 * (headerColumns - 1)) / headerColumns;
            for (int i = 0; i < columns.Length; i++)
                if (columns[i] != null)
                    columns[i].Bounds = new Rectangle(right - (i + 1) * width - i * 4, 4, width, 26);
            // The number in the first column's right end.
            if (columns.Length > 0)
            {
                columns[0].Width -= 30;
                lbl_Number.Bounds = new Rectangle(columns[0].Right, 4, 30, 26);
            }
        }

        protected static double Number(TextBox box) => double.TryParse(box.Text, out double d) ? d : 0;
    }
}
