/*
 * Manages which order statuses notify a chosen user. The statuses are read once when the screen is
 * built and added to the combo in the same order, so a combo index is also an index into the
 * statuses list. Picking a user reloads the grid with that user's notification rows. Choosing a
 * row stores its id in current. Add inserts a row for the user, the status and the projects text,
 * and Delete removes current.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using SelveLor.Global;
using SelveLor.Properties;

namespace SelveLor.Orders.OrderStatus
{
    /// <summary>
    /// The order statuses that notify a user (table orderstatusnotification, through
    /// Classes.OrderStatusNotification): the main window's timer tells the user of the orders that reach
    /// each of them, filtered by the projects field as OrderStatusLog.NotificationLog reads it ("*" every
    /// account, "uN" the orders of user N, else project ids, comma separated). Rows are added and deleted.
    /// </summary>
    public class OrderStatusNotification : Style.PlainScreen
    {
        readonly TextBox txt_UserStr, txt_PrjId;
        readonly Label lbl_UserId = new Label { Name = "lbl_UserId" };
        readonly ComboBox cmb_Status;
        /// <summary>
        /// Read once, so statuses added elsewhere while this screen is open do not appear until it
        /// is reopened.
        /// </summary>
        readonly List<Classes.OrderStatus> statuses = Classes.OrderStatus.Allorderstatus();
        /// <summary>
        /// The id of the chosen row; 0 means none is chosen and blocks Delete.
        /// </summary>
        long current;

        public OrderStatusNotification() : base(Functions.getLangStr("OrderStatusNotification"), 1)
        {
            txt_UserStr = Searcher("txt_UserStr", Functions.getLangStr("UserString"), lbl_UserId, "User");
            cmb_Status = Combo("cmb_Status", Functions.getLangStr("Status"));
            cmb_Status.Items.AddRange(statuses.Select(s => (object)s.StatusStr).ToArray());
            txt_PrjId = Box("txt_PrjId", Functions.getLangStr("Projects"));
            Button("btn_Add", Functions.getLangStr("Add"), Resources.FunSave, Add);
            Button("btn_Delete", Functions.getLangStr("Delete"), Resources.DeleteIco, Delete);
            BackButton(Functions.getLangStr("Back"));
            lbl_UserId.TextChanged += (s, e) => LoadUser();
        }

        void LoadUser()
        {
            int user;
            DataTable rows = new DataTable();
            foreach (string c in new[] { "Id", "Status", "Projects" }) rows.Columns.Add(Functions.getLangStr(c));
            if (int.TryParse(lbl_UserId.Text, out user))
                foreach (Classes.OrderStatusNotification n in Classes.OrderStatusNotification.Allorderstatusnotification(user))
                    rows.Rows.Add(n.Id, statuses.FirstOrDefault(s => s.ID == n.StatusId)?.StatusStr, n.PrjId);
            Fill(rows, rows.Columns[0].ColumnName);
            current = 0;
        }

        /// <summary>
        /// Column 0 holds the row's Id, parsed as a long.
        /// </summary>
        protected override void RowChosen(DataGridViewRow row) => current = long.Parse(Cell(row, 0));

        void Add()
        {
            int user;
            if (!int.TryParse(lbl_UserId.Text, out user) || cmb_Status.SelectedIndex < 0)
            {
                Message(Functions.getLangStr("FillAllFields"));
                return;
            }
            // The projects text is stored as typed after trimming; no format check is made here.
            new Classes.OrderStatusNotification { UserId = user, StatusId = statuses[cmb_Status.SelectedIndex].ID, PrjId = txt_PrjId.Text.Trim() }.insert();
            txt_PrjId.Text = "";
            LoadUser();
        }

        void Delete()
        {
            if (current == 0 || !Confirm(Functions.getLangStr("DeleteConfirm"))) return;
            Classes.OrderStatusNotification.delete(current);
            LoadUser();
        }
    }
}
