/*
 * Lists the item partitions between two dates. Changing either date reloads the grid, and so does
 * the panel becoming visible again, so returning from an opened partition shows its save or
 * deletion. Opening a row, or pressing new, opens a tab keyed "ItemsNewPartition" followed by the
 * id, which is empty for a new partition.
 */
using System;
using System.Windows.Forms;

namespace SelveLor.Items.ItemPartition
{
    /// <summary>The item partitions of the chosen days (Classes.ItemPartition.AllPartitions): a double click opens one; "جديد" starts one.</summary>
    public class ItemPartitionAll : Style.PlainScreen
    {
        public readonly DateTimePicker dtp_From, dtp_To;

        public ItemPartitionAll() : base("عمليات التجزئة", 1)
        {
            dtp_From = Date("dtp_From", "من تاريخ", DateTime.Today.AddMonths(-1));
            dtp_To = Date("dtp_To", "إلى تاريخ");
            foreach (DateTimePicker d in new[] { dtp_From, dtp_To }) d.ValueChanged += (s, e) => ShowRows();
            Button("btn_New", "جديد", Properties.Resources.FunNew, () => Open("ItemsNewPartition", "تجزئة صنف"));
            BackButton();
            ShowRows();
            PP.VisibleChanged += (s, e) => { if (PP.Visible) ShowRows(); };
        }

        protected override void RowOpened(DataGridViewRow row)
        {
            // Cell 0 of the row is the partition id, and it becomes part of the tab key and title.
            string id = Cell(row, 0);
            Open("ItemsNewPartition" + id, "تجزئة " + id);
        }

        public void ShowRows() => dgv.DataSource = Classes.ItemPartition.AllPartitions(dtp_From.Value, dtp_To.Value);
    }
}
