/*
 * Builds a colour-by-size grid of one item's quantities from its invoice lines. One query sums
 * Quantity for each cleaned colour and size. The distinct sizes, sorted, become the columns, and
 * each colour group fills its cells and a row total, while the label shows the overall sum.
 * Choosing another item reruns the query.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace SelveLor.Items
{
    /// <summary>
    /// An item's free quantity by colour and size (MainForm's "ItemsSizeCol" + the item): a row for each
    /// colour (the colour's name after its mark █, as the invoice lines keep it), a column for each size,
    /// and their totals.
    /// </summary>
    public class ItemColSizeReport : Style.PlainScreen
    {
        readonly Label lbl_ItemId;

        public ItemColSizeReport(string itemId) : base("", 1)
        {
            lbl_ItemId = Account("Item", "الصنف", "item");
            Field("", lbl_Total);
            Button("btn_Show", "عرض", Properties.Resources.FunSearch, ShowRows);
            BackButton(Global.Functions.getLangStr("Back", ""));
            SetAccount(lbl_ItemId, itemId, Classes.Items.retreiveItemString(itemId ?? ""));
            lbl_ItemId.TextChanged += (s, e) => ShowRows();
            if (lbl_ItemId.Text != "") ShowRows();
        }

        void ShowRows()
        {
            // The colour is the text after the first █, trimmed. Without the mark, LOCATE returns
            // 0 and the whole text is kept. A null colour or size groups as empty.
            DataTable lines = Table("SELECT TRIM(SUBSTR(IFNULL(Color, ''), LOCATE('█', IFNULL(Color, '')) + 1)), IFNULL(Size, ''), SUM(Quantity) FROM invoicesdet " +
                "WHERE theItemId = @item GROUP BY 1, 2 ORDER BY 1, 2;", "@item", lbl_ItemId.Text);
            DataTable dt = new DataTable();
            dt.Columns.Add("اللون");
            string[] sizes = lines.Rows.Cast<DataRow>().Select(r => r[1].ToString()).Distinct().OrderBy(x => x).ToArray();
            // An empty size is captioned "-".
            foreach (string size in sizes) dt.Columns.Add(size == "" ? "-" : size, typeof(double));
            dt.Columns.Add("المجموع", typeof(double));
            foreach (var color in lines.Rows.Cast<DataRow>().GroupBy(r => r[0].ToString()))
            {
                DataRow row = dt.Rows.Add(color.Key);
                // The +1 skips the colour column. A size with no lines for this colour leaves its
                // cell empty.
                foreach (DataRow line in color) row[Array.IndexOf(sizes, line[1].ToString()) + 1] = Math.Round(Convert.ToDouble(line[2]), 3);
                row["المجموع"] = Math.Round(color.Sum(l => Convert.ToDouble(l[2])), 3);
            }
            dgv.DataSource = dt;
            lbl_Total.Text = "المجموع: " + Math.Round(lines.Rows.Cast<DataRow>().Sum(l => Convert.ToDouble(l[2])), 3);
        }
    }
}
