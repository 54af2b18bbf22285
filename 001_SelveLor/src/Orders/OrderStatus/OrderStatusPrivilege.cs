using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SelveLor.Global;
using SelveLor.Properties;

namespace SelveLor.Orders.OrderStatus
{
    /// <summary>
    /// A user's privileges on the order statuses (table OrderStatusPrivilege, through
    /// Classes.OrderStatusPrivilege), as the order screens read them (AllorderstatusPriv): for each
    /// status, whether the user sees its orders (0), changes an order in it (1), changes an order's
    /// status from it (2), chooses it for an order (3), and whether it is the user's default status
    /// (4). The grid holds a line a status; saving replaces the user's privileges.
    /// </summary>
    public class OrderStatusPrivilege : Style.PlainScreen
    {
        static readonly string[] kinds = { "View", "Edit", "ChangeStatus", "Choose", "Default" };
        readonly TextBox txt_UserStr;
        readonly Label lbl_UserId = new Label { Name = "lbl_UserId" };

        public OrderStatusPrivilege() : base(Functions.getLangStr("OrderStatusPrivilege"), 1)
        {
            txt_UserStr = Searcher("txt_UserStr", Functions.getLangStr("UserString"), lbl_UserId, "User");
            dgv.ReadOnly = false;
            dgv.Columns.Add("StatusId", "");
            dgv.Columns.Add("Status", Functions.getLangStr("Status"));
            dgv.Columns[0].Visible = false;
            dgv.Columns[1].ReadOnly = true;
            foreach (string kind in kinds)
                dgv.Columns.Add(new DataGridViewCheckBoxColumn { Name = kind, HeaderText = Functions.getLangStr(kind) });
            Button("btn_Save", Functions.getLangStr("Save"), Resources.FunSave, Save);
            BackButton(Functions.getLangStr("Back"));
            lbl_UserId.TextChanged += (s, e) => LoadUser();
        }

        /// <summary>Every status with the privileges that the chosen user holds on it.</summary>
        void LoadUser()
        {
            dgv.Rows.Clear();
            int user;
            if (!int.TryParse(lbl_UserId.Text, out user)) return;
            foreach (Classes.OrderStatusPrivilege status in Classes.OrderStatusPrivilege.Allorderstatus(user))
            {
                List<string> held = status.OpType.Split(',').Where(p => p.Contains('|')).Select(p => p.Split('|')[1]).ToList();
                dgv.Rows.Add(new object[] { status.StatusId, status.strdump }.Concat(kinds.Select((k, i) => (object)held.Contains(i.ToString()))).ToArray());
            }
        }

        void Save()
        {
            int user;
            if (!int.TryParse(lbl_UserId.Text, out user))
            {
                Message(Functions.getLangStr("FillAllFields"));
                return;
            }
            dgv.EndEdit();
            // Only one status is the default.
            if (dgv.Rows.Cast<DataGridViewRow>().Count(r => true.Equals(r.Cells["Default"].Value)) > 1)
            {
                Message(Functions.getLangStr("OneDefaultStatus"));
                return;
            }
            Classes.OrderStatusPrivilege.delete(user.ToString());
            foreach (DataGridViewRow row in dgv.Rows)
                for (int i = 0; i < kinds.Length; i++)
                    if (true.Equals(row.Cells[kinds[i]].Value))
                        new Classes.OrderStatusPrivilege { userid = user, StatusId = long.Parse(row.Cells[0].Value.ToString()), OpType = i.ToString() }.insert();
            Message(Functions.getLangStr("SavedSuccessfully"), false);
            LoadUser();
        }
    }
}
