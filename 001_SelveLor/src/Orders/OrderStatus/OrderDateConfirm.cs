/*
 * Manages the confirmed dates of an order's items. Setting lbl_OrderId, through the searcher or
 * from a numeric id given to the constructor, runs LoadOrder. LoadOrder refills the item list with
 * the order's distinct items and the grid with its confirmation rows, then resets current.
 * Choosing a grid row loads that record into current and the fields. Save updates current, or
 * inserts a new record when current is null, then reloads and clears. Delete removes current after
 * confirmation.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using SelveLor.Global;
using SelveLor.Properties;

namespace SelveLor.Orders.OrderStatus
{
    /// <summary>
    /// The dates confirmed for the items of an order (table orderdateconfirm, through
    /// Classes.OrderDateConfirm), as MainForm opens it for "OrdersDateConfirm" + the order's id: each row
    /// is an item of the order, a date and a note; rows are added, changed and deleted. Without an id
    /// the order is chosen in its box.
    /// </summary>
    public class OrderDateConfirm : Style.PlainScreen
    {
        readonly TextBox txt_OrderStr, txt_Note;
        readonly Label lbl_OrderId = new Label { Name = "lbl_OrderId" };
        readonly ComboBox cmb_Item;
        readonly DateTimePicker txt_Date;
        /// <summary>
        /// Holds the record chosen in the grid; while it is null, the next Save inserts a new row
        /// instead of updating one.
        /// </summary>
        Classes.OrderDateConfirm current;

        public OrderDateConfirm(string orderId) : base(Functions.getLangStr("OrderDateConfirm"), 2)
        {
            txt_OrderStr = Searcher("txt_OrderStr", Functions.getLangStr("Order"), lbl_OrderId, "Order");
            cmb_Item = Combo("cmb_Item", Functions.getLangStr("ItemName"));
            txt_Date = Date("txt_Date", Functions.getLangStr("Date"));
            txt_Note = Box("txt_Note", Functions.getLangStr("Note"));
            Button("btn_Save", Functions.getLangStr("Save"), Resources.FunSave, Save);
            Button("btn_New", Functions.getLangStr("New"), Resources.FunNew, Clear);
            Button("btn_Delete", Functions.getLangStr("Delete"), Resources.DeleteIco, Delete);
            BackButton(Functions.getLangStr("Back"));
            lbl_OrderId.TextChanged += (s, e) => LoadOrder();
            long id;
            // Only a numeric id preselects an order; an empty or non-numeric id leaves the order
            // to be picked in the searcher.
            if (long.TryParse(orderId, out id)) SetAccount(lbl_OrderId, orderId, orderId);
        }

        /// <summary>The order's items in the list and its confirmed dates in the grid.</summary>
        void LoadOrder()
        {
            long id;
            // The item list is cleared even when the id is not numeric, so items of a previous
            // order never remain.
            cmb_Item.Items.Clear();
            DataTable rows = new DataTable();
            // The headers are translated, so the key column's name depends on the language; this
            // is why Fill is given rows.Columns[0].ColumnName rather than a fixed name.
            foreach (string c in new[] { "Id", "ItemName", "Date", "Note" }) rows.Columns.Add(Functions.getLangStr(c));
            if (long.TryParse(lbl_OrderId.Text, out id))
            {
                // Distinct lists an item only once even when several order lines share it.
                foreach (string item in Classes.OrdersDet.retreiveOrderDetList(id).Select(d => d.theItemId).Distinct().ToList())
                    cmb_Item.Items.Add(new Item(item, Classes.Items.retreiveItemString(item)));
                foreach (Classes.OrderDateConfirm row in Classes.OrderDateConfirm.AllOrderDateConfirm(id.ToString()))
                    rows.Rows.Add(row.ID, Classes.Items.retreiveItemString(row.ItemId), row.IDate.ToString(Welcome.Globals.GlobalVars.DateOnlyFormat), row.INote);
            }
            Fill(rows, rows.Columns[0].ColumnName);
            // Resetting after every reload means a record chosen before the reload can no longer
            // be updated by mistake.
            current = null;
        }

        protected override void RowChosen(DataGridViewRow row)
        {
            current = Classes.OrderDateConfirm.Retrieveorderstatus(Cell(row, 0));
            // If no record comes back, the fields keep their values and current stays null, so a
            // Save would insert.
            if (current == null) return;
            Choose(cmb_Item, current.ItemId);
            txt_Date.Value = current.IDate;
            txt_Note.Text = current.INote;
        }

        void Clear()
        {
            current = null;
            txt_Note.Text = "";
            // Clear resets only the note and date; the chosen item stays selected for the next
            // entry.
            txt_Date.Value = DateTime.Now;
        }

        void Save()
        {
            long id;
            // Both a numeric order id and a chosen item are required; the date and note always
            // have values.
            if (!long.TryParse(lbl_OrderId.Text, out id) || cmb_Item.SelectedIndex < 0)
            {
                Message(Functions.getLangStr("FillAllFields"));
                return;
            }
            Classes.OrderDateConfirm row = current ?? new Classes.OrderDateConfirm();
            row.OrderId = id;
            row.ItemId = Selected(cmb_Item);
            row.IDate = txt_Date.Value;
            row.INote = txt_Note.Text.Trim();
            // A new record is inserted when none was chosen, otherwise the chosen one is updated.
            // Either way the grid is reloaded and the fields are cleared.
            if (current == null ? row.insert() : row.update())
                Message(Functions.getLangStr("SavedSuccessfully"), false);
            else
                Message(Functions.getLangStr("SaveError"));
            LoadOrder();
            Clear();
        }

        void Delete()
        {
            if (current == null || !Confirm(Functions.getLangStr("DeleteConfirm"))) return;
            // The delete result is not checked; the reload shows whether the row is gone.
            Classes.OrderDateConfirm.delete(current.ID.ToString());
            LoadOrder();
            Clear();
        }
    }
}
