/*
 * Edits the list of order statuses in a grid-plus-form screen. LoadRows fills the grid from
 * Allorderstatus. Choosing a row loads it into current and the fields. Save updates current or
 * inserts a new status, and Delete removes current after confirmation. Both then call Clear before
 * LoadRows, so nothing is left chosen and the next Save inserts.
 */
using System.Data;
using System.Windows.Forms;
using SelveLor.Global;
using SelveLor.Properties;

namespace SelveLor.Orders.OrderStatus
{
    /// <summary>
    /// The statuses of orders (table orderstatus, through Classes.OrderStatus): a status's name, the
    /// fields the user is asked for when an order takes it (ColumnsName, a comma list that the order
    /// screen's status log asks for) and whether it reserves the order's stock. Statuses are added,
    /// changed and deleted.
    /// </summary>
    public class OrderStatus : Style.PlainScreen
    {
        readonly TextBox txt_StatusStr, txt_ColumnsName;
        readonly CheckBox chk_Reserved;
        /// <summary>
        /// While this is null, Save inserts; after a row is chosen, Save updates that status.
        /// </summary>
        Classes.OrderStatus current;

        public OrderStatus() : base(Functions.getLangStr("OrderStatus"), 1)
        {
            txt_StatusStr = Box("txt_StatusStr", Functions.getLangStr("Status"));
            txt_ColumnsName = Box("txt_ColumnsName", Functions.getLangStr("Fields"), span: 2);
            chk_Reserved = Field("", new CheckBox { Name = "chk_Reserved", Text = Functions.getLangStr("Reserved"), ForeColor = System.Drawing.Color.White });
            Button("btn_Save", Functions.getLangStr("Save"), Resources.FunSave, Save);
            Button("btn_New", Functions.getLangStr("New"), Resources.FunNew, Clear);
            Button("btn_Delete", Functions.getLangStr("Delete"), Resources.DeleteIco, Delete);
            BackButton(Functions.getLangStr("Back"));
            LoadRows();
        }

        void LoadRows()
        {
            DataTable rows = new DataTable();
            foreach (string c in new[] { "Id", "Status", "Fields", "Reserved" }) rows.Columns.Add(Functions.getLangStr(c));
            foreach (Classes.OrderStatus status in Classes.OrderStatus.Allorderstatus())
                rows.Rows.Add(status.ID, status.StatusStr, status.ColumnsName, status.Reserved ? "✓" : "");
            Fill(rows, rows.Columns[0].ColumnName);
        }

        protected override void RowChosen(DataGridViewRow row)
        {
            current = Classes.OrderStatus.Retrieveorderstatus(Cell(row, 0));
            if (current == null) return;
            txt_StatusStr.Text = current.StatusStr;
            txt_ColumnsName.Text = current.ColumnsName;
            chk_Reserved.Checked = current.Reserved;
        }

        void Clear()
        {
            current = null;
            txt_StatusStr.Text = txt_ColumnsName.Text = "";
            chk_Reserved.Checked = false;
        }

        void Save()
        {
            // Only the name is required; the fields list may be empty and the reserved flag may
            // stay unchecked.
            if (txt_StatusStr.Text.Trim() == "")
            {
                Message(Functions.getLangStr("FillAllFields"));
                return;
            }
            Classes.OrderStatus status = current ?? new Classes.OrderStatus();
            status.StatusStr = txt_StatusStr.Text.Trim();
            // Spaces are trimmed first, then any leading or trailing commas. For example, " a,b, "
            // becomes "a,b," and then "a,b". Inner spaces such as those in "a, b" are kept.
            status.ColumnsName = txt_ColumnsName.Text.Trim().Trim(',');
            status.Reserved = chk_Reserved.Checked;
            if (current == null ? status.insert() : status.update())
                Message(Functions.getLangStr("SavedSuccessfully"), false);
            else
                Message(Functions.getLangStr("SaveError"));
            Clear();
            LoadRows();
        }

        void Delete()
        {
            if (current == null || !Confirm(Functions.getLangStr("DeleteConfirm"))) return;
            // The delete result is not checked; the grid is reloaded either way.
            current.delete();
            Clear();
            LoadRows();
        }
    }
}
